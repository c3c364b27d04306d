/*
 * Exposes the InputController asset that sibling components such as WeaponManager read input
 * through.
 */
using UnityEngine;

public class Controlls : MonoBehaviour
{
    public InputController input;
}
