/*
 * Grills or burns the object according to how long it stays near fireCol01: inside burnDistance
 * (1) each frame's time adds to burtBurnedProgress, and between 1 and grillDistance (2.5) it adds
 * to grillProgress. Reaching burnFinish (2) or grillFinish (3) clears grillingBool, which stops
 * further counting, and starts playerControl.ChangeBurtCor with the flags for that outcome. The
 * trigger handlers mirror SideCollider overlap in inSideCollider, and BurtFallCor frees both
 * joints while ChangeBurtCor runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BurtScript : MonoBehaviour
{
    public GameObject handObj;
    public Collider2D fireCol01;
    public Collider2D SideCollider;
    public PlayerControl playerControl;

    public float grillProgress = 0f;
    public float grillFinish = 3f;
    public float grillDistance = 2.5f;
    public float burtBurnedProgress = 0f;
    public float burnFinish = 2f;
    public float burnDistance = 1f;

    public bool burtBurned = false;
    public bool grillingBool = true;
    public bool burtFalling = false;
    public bool inSideCollider = false;

    public Sprite rawSprite;
    public Sprite burnedSprite;


    // Update is called once per frame
    void Update()
    {
        if (!grillingBool || burtFalling)
        {
            return;
        }

        float fireDistance = Vector3.Distance(transform.position, fireCol01.gameObject.transform.position);

        // The burn zone is tested first, so within 1 unit only burn time grows; at a deltaTime of
        // 0.02, burning completes after 100 frames and grilling after 150.
        if (fireDistance < burnDistance)
        {
            burtBurnedProgress += Time.deltaTime;
            if (burtBurnedProgress >= burnFinish)
            {
                burtBurned = true;
                grillingBool = false;
                GetComponent<SpriteRenderer>().sprite = burnedSprite;
                playerControl.StartCoroutine(playerControl.ChangeBurtCor(null, false, true));
            }
        }
        else if (fireDistance < grillDistance)
        {
            grillProgress += Time.deltaTime;
            if (grillProgress >= grillFinish)
            {
                grillingBool = false;
                playerControl.StartCoroutine(playerControl.ChangeBurtCor(null, true, false));
            }
        }
    }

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

    public void ResetSprite()
    {
        GetComponent<SpriteRenderer>().sprite = rawSprite;
    }

    public void ResetBurtProgress()
    {
        // Only grillProgress returns to zero; burtBurnedProgress keeps its total.
        grillProgress = 0f;
    }

    public IEnumerator BurtFallCor()
    {
        burtFalling = true;

        GetComponent<FixedJoint2D>().enabled = false;
        playerControl.GetComponent<FixedJoint2D>().enabled = false;

        // burtFalling stays true until ChangeBurtCor ends, which keeps Update idle the whole time.
        yield return playerControl.StartCoroutine(playerControl.ChangeBurtCor(null, false, false));

        burtFalling = false;
    }
}
