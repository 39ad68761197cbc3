/*
 * Keeps inSideCollider true while the assigned SideCollider overlaps this trigger, comparing by
 * reference so other colliders leave the flag as it is.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArmCollider : MonoBehaviour
{
    public bool inSideCollider = false;
    public Collider2D SideCollider;


    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision == SideCollider)
        {
            inSideCollider = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision == SideCollider)
        {
            inSideCollider = false;
        }
    }
}
