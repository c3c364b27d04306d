using UnityEngine;

public class AnimationEnd : MonoBehaviour
{
    private Animator _animator; // Animator'a erişim
    public bool animationEnd; // Animasyonun bitip bitmediği

    void Awake()
    {
        // Animator must sit on this same GameObject, or AnimationEnded throws a null reference.
        _animator = GetComponent<Animator>(); // Animator bileşenine erişim
    }

    // Attack animasyonu bittiğinde çağrılacak olan method
    public void AnimationEnded()
    {
        // Animator üzerinden "isAttacking" parametresini false yapıyoruz
        _animator.SetBool("isAttacking", false);
        animationEnd = true; // Animasyonun sona erdiğini belirtiyoruz
    }
}
