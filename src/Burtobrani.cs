/*
 * Slides this object out to outPosition once both ready flags are set, then calls StartGame on
 * every player; MoveIn slides it back to the position saved in Start. movedOut and movedIn let
 * each move run through only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Burtobrani : MonoBehaviour
{
    public bool p1Ready = false;
    public bool p2Ready = false;
    public bool GameOver = false;

    public PlayerControl[] players;
    public Vector3 outPosition;
    public float moveSpeed = 3f;

    Vector3 inPosition;
    bool movedOut = false;
    bool movedIn = false;


    // Start is called before the first frame update
    void Start()
    {
        inPosition = transform.position;
    }

    public IEnumerator MoveOut()
    {
        while (!p1Ready || !p2Ready)
        {
            yield return null;
        }
        if (movedOut)
        {
            yield break;
        }
        movedOut = true;

        yield return StartCoroutine(Move(outPosition));

        foreach (PlayerControl player in players)
        {
            player.StartGame();
        }
    }

    public IEnumerator MoveIn()
    {
        if (movedIn)
        {
            yield break;
        }
        movedIn = true;

        yield return StartCoroutine(Move(inPosition));
    }

    IEnumerator Move(Vector3 target)
    {
        // Each frame closes deltaTime*moveSpeed of the remaining gap (0.06 at the defaults), so
        // the motion eases in and snaps to the target once within 0.05.
        while (Vector3.Distance(transform.position, target) > 0.05f)
        {
            transform.position = Vector3.Lerp(transform.position, target, Time.deltaTime * moveSpeed);
            yield return null;
        }
        transform.position = target;
    }
}
