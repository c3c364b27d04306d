// Stand-in for the TextMeshPro package (TMPro): a UI text, plainly. Not the package's own code.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text = "";
    }
}
