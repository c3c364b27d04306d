/*
 * Toggles the player between melee and ranged by enabling one of two serialized components,
 * disabling the other, and setting the hand Animator's isMelee flag. Update samples attack and
 * switch input every frame. FixedUpdate acts on the latest samples, switching at most once per
 * _switchCoolDown and never while attack is held.
 */
using UnityEngine;

public class WeaponManager : MonoBehaviour
{
    private GameObject _hand;

    [SerializeField] private Sprite _sword;              
    public Sprite _bubbleShooter;                      
    [SerializeField] private MonoBehaviour _AttackScript;        
    [SerializeField] private MonoBehaviour _PlayerShootScript;
    [SerializeField] private float _switchCoolDown = 0.1f;
    private Controlls _controlls;

    private bool _switchRequested;
    private float _timer;

    /// <summary>
    /// Starts false, so the first switch calls EquipMeleeWeapon.
    /// </summary>
    private bool isMeleeEquipped = false;

    private bool _attackRequested;
    private AnimationEnd _animationEnd;

    private void Awake()
    {
        _controlls = GetComponent<Controlls>();
        // Requires a child named "Hand" carrying an Animator, because Find returns null otherwise
        // and .gameObject throws here.
        _hand = transform.Find("Hand").gameObject;
        _animationEnd = GetComponent<AnimationEnd>();
    }

    private void Update()
    {
        _attackRequested = _controlls.input.RetrieveAttackInput();
        _switchRequested = _controlls.input.RetrieveSwitchInput();

    }

    private void FixedUpdate()
    {
        // Switch input reports held state, so holding the button keeps switching each time the
        // timer reaches the cooldown. With the default 0.1 s, that is about every 0.1 s of physics
        // time.
        _timer += Time.deltaTime;
        if (_switchRequested
            && _timer >= _switchCoolDown
            && !_attackRequested)
        {
            _timer = 0f;
            SwitchWeapon();
        }
    }

    private void SwitchWeapon()
    {
        if (isMeleeEquipped)
        {
            EquipRangedWeapon();
        }
        else
        {
            EquipMeleeWeapon();
        }
    }

    private void EquipMeleeWeapon()
    {
        _AttackScript.enabled = true;
        _PlayerShootScript.enabled = false;
        isMeleeEquipped = true;
        _hand.GetComponent<Animator>().SetBool("isMelee", true);
    }

    private void EquipRangedWeapon()
    {
        _AttackScript.enabled = false;
        _PlayerShootScript.enabled = true;
        isMeleeEquipped = false;
        _hand.GetComponent<Animator>().SetBool("isMelee", false);
    }
}
