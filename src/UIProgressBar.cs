/*
 * Drives three fill bars from the grill progress of the object referenced by the PlayerControl on
 * the same GameObject. Start clears the bars and starts one sprite-cycling coroutine per bar. Each
 * frame, Update reads plCon.grilled to pick the active bar: that bar's fill tracks progress and
 * its parent frame grows while the other two shrink back. Other bars keep whatever fill they last
 * had.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIProgressBar : MonoBehaviour
{
	// Properties
	
	public Image[] prBar01;
	
	PlayerControl plCon;
	BurtScript burtScr;

	/// <summary>
	/// Never assigned or read in this class.
	/// </summary>
	Vector3[] burtStartScale;

	public Sprite[] sprites;
	public Sprite[] spritesOutline;
	// Start is called before the first frame update
	void Start()
	{
		// The PlayerControl must sit on this same GameObject, and its burt must carry a
		// BurtScript; otherwise later frames fail.
		plCon = GetComponent<PlayerControl>();
		burtScr = plCon.burt.GetComponent<BurtScript>();
		prBar01[0].fillAmount = 0;
		prBar01[1].fillAmount = 0;
		prBar01[2].fillAmount = 0;

		// Each bar runs its own endless coroutine, so all three animate even while inactive.
		StartCoroutine(AnimationLoop(0));
		StartCoroutine(AnimationLoop(1));
		StartCoroutine(AnimationLoop(2));

	}

	// Update is called once per frame
	void Update()
	{
		// Only the values 0, 1 and 2 are handled; any other value leaves every bar and scale
		// untouched.
		if(plCon.grilled == 0)
		{
			// Image.fillAmount clamps to 0..1, so overshooting progress just shows a full bar.
			prBar01[0].fillAmount = burtScr.grillProgress / burtScr.grillFinish;
			// Lerp with Time.deltaTime * 2 eases toward the target: at 60 fps each frame closes
			// about 3% of the remaining gap.
			prBar01[0].gameObject.transform.parent.GetComponent<Image>().transform.localScale = Vector3.Lerp(prBar01[0].gameObject.transform.parent.GetComponent<Image>().transform.localScale, new Vector3(0.6f, 0.6f, 1), Time.deltaTime * 2);
			prBar01[1].gameObject.transform.parent.GetComponent<Image>().transform.localScale = Vector3.Lerp(prBar01[1].gameObject.transform.parent.GetComponent<Image>().transform.localScale, new Vector3(0.5f, 0.5f, 1), Time.deltaTime * 2);
			prBar01[2].gameObject.transform.parent.GetComponent<Image>().transform.localScale = Vector3.Lerp(prBar01[2].gameObject.transform.parent.GetComponent<Image>().transform.localScale, new Vector3(0.5f, 0.5f, 1), Time.deltaTime * 2);
		}
		if(plCon.grilled == 1)
		{
			prBar01[1].fillAmount = burtScr.grillProgress / burtScr.grillFinish;
			prBar01[1].gameObject.transform.parent.GetComponent<Image>().transform.localScale = Vector3.Lerp(prBar01[1].gameObject.transform.parent.GetComponent<Image>().transform.localScale, new Vector3(0.6f, 0.6f, 1), Time.deltaTime * 2);
			prBar01[0].gameObject.transform.parent.GetComponent<Image>().transform.localScale = Vector3.Lerp(prBar01[0].gameObject.transform.parent.GetComponent<Image>().transform.localScale, new Vector3(0.5f, 0.5f, 1), Time.deltaTime * 2);
			prBar01[2].gameObject.transform.parent.GetComponent<Image>().transform.localScale = Vector3.Lerp(prBar01[2].gameObject.transform.parent.GetComponent<Image>().transform.localScale, new Vector3(0.5f, 0.5f, 1), Time.deltaTime * 2);
		}
		if(plCon.grilled == 2)
		{
			prBar01[2].fillAmount = burtScr.grillProgress / burtScr.grillFinish;
			prBar01[2].gameObject.transform.parent.GetComponent<Image>().transform.localScale = Vector3.Lerp(prBar01[2].gameObject.transform.parent.GetComponent<Image>().transform.localScale, new Vector3(0.6f, 0.6f, 1), Time.deltaTime * 2);
			prBar01[1].gameObject.transform.parent.GetComponent<Image>().transform.localScale = Vector3.Lerp(prBar01[1].gameObject.transform.parent.GetComponent<Image>().transform.localScale, new Vector3(0.5f, 0.5f, 1), Time.deltaTime * 2);
			prBar01[0].gameObject.transform.parent.GetComponent<Image>().transform.localScale = Vector3.Lerp(prBar01[0].gameObject.transform.parent.GetComponent<Image>().transform.localScale, new Vector3(0.5f, 0.5f, 1), Time.deltaTime * 2);
		}
	}

	IEnumerator AnimationLoop(int index)
	{
		int imgIndex = 0;
		while(true)
		{
			// The index resets on reaching sprites.Length - 1, so with 4 sprites frames 0, 1, 2
			// repeat.
			if(imgIndex == sprites.Length - 1)
			{
				imgIndex = 0;
			}
			prBar01[index].sprite = sprites[imgIndex];
			// spritesOutline needs at least as many entries as the frames shown, since it shares
			// the index.
			prBar01[index].gameObject.transform.parent.GetComponent<Image>().sprite = spritesOutline[imgIndex];
			yield return new WaitForSeconds(0.15f);
			imgIndex++;
		}
	}
}
