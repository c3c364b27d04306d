/*
 * Shows the combined melee and ranged combo score each frame and keeps the highest total seen in
 * PlayerPrefs under "BestComboScore". Start finds the Attack and PlayerShoot instances once and
 * loads the stored best. Update sums the two scores, and whenever the sum beats the best it saves
 * it and refreshes the best label.
 */
using UnityEngine;
using TMPro;

public class ComboScoreDisplay : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI comboScoreText;
    [SerializeField] private TextMeshProUGUI bestScoreText;
    private Attack _attack;
    private PlayerShoot _playerShoot;
    private int bestScore;
    private int totalComboScore;

    void Start()
    {
        _attack = FindObjectOfType<Attack>();
        _playerShoot = FindObjectOfType<PlayerShoot>();

        if (comboScoreText == null || bestScoreText == null)
        {
            Debug.LogError("ComboScoreText or BestScoreText UI element not assigned!");
        }

        LoadBestScore();
    }

    void Update()
    {
        if (_attack == null || _playerShoot == null)
        {
            Debug.LogError("Attack or PlayerShoot script not found in the scene!");
            return;
        }

        // The ranged part comes from the static PlayerShoot.ComboScore rather than the found
        // instance, which this class uses only for the null check above.
        totalComboScore = _attack.GetComboScore() + PlayerShoot.ComboScore;
        comboScoreText.text = "Combo Score: " + totalComboScore.ToString();

        if (totalComboScore > bestScore)
        {
            bestScore = totalComboScore;
            SaveBestScore();
        }
    }

    public void ResetComboScore()
    {
        totalComboScore = 0;
    }

    private void SaveBestScore()
    {
        PlayerPrefs.SetInt("BestComboScore", bestScore);
        PlayerPrefs.Save();
        bestScoreText.text = "Best Score: " + bestScore.ToString();
    }

    private void LoadBestScore()
    {
        bestScore = PlayerPrefs.GetInt("BestComboScore", 0);
        bestScoreText.text = "Best Score: " + bestScore.ToString();
    }
}
