/*
 * Plays a timed skill cut-in each time this object is enabled, with each step scheduling the next
 * through Invoke. Counting from enable: the fade layer fades in over 0.3s, the background widens
 * at 0.5s, and the character grows and fades in at 0.7s. An expanding afterimage follows at 0.9s,
 * the character fades out at 1.2s, the background collapses at 1.7s and the fade clears at 2.0s.
 * Fade, CutBack, CutChar and CutCharFade are looked up by name as children, and all but CutBack
 * need a TweenAlpha.
 */
#region ███[BG:1]███ USING : 목록  ██████████████████████████████████

using UnityEngine;
using System.Collections;

#endregion : USING

public class UI_SkillCutManager : MonoSingleton<UI_SkillCutManager>
{
	/// Cut Scene

	GameObject goFade;
	GameObject goCutback;
	GameObject goCutChar;
	GameObject goCutCharFade;

	/// <summary>
	/// Finds the cut scene parts, hides them and starts the fade.
	/// </summary>
	void OnEnable()
	{
		Debug.Log("Start");

		goFade = transform.FindChild("Fade").gameObject;
		goCutback = transform.FindChild("CutBack").gameObject;
		goCutChar = transform.FindChild("CutChar").gameObject;
		goCutCharFade = transform.FindChild("CutCharFade").gameObject;

		goFade.SetActive(false);
		goCutback.SetActive(false);
		goCutChar.SetActive(false);
		goCutCharFade.SetActive(false);

		StartFade();
	}

	protected override void OnDestroy()
	{
		goFade = null;
		goCutback = null;
		goCutChar = null;
		goCutCharFade = null;

		base.OnDestroy();
	}

	void StartFade()
	{
		Debug.Log("StartFade");

		goFade.SetActive(true);
		goFade.GetComponent<TweenAlpha>().from = 0;
		goFade.GetComponent<TweenAlpha>().to = 1;
		TweenAlpha.Begin(goFade, 0.3f, 1);

		Invoke("StartCutBack", 0.5f);
	}

	void EndFade()
	{
		Debug.Log("EndFade");

		goFade.GetComponent<TweenAlpha>().from = 1;
		goFade.GetComponent<TweenAlpha>().to = 0;

		TweenAlpha.Begin(goFade, 0.3f, 0);
	}

	void StartCutBack()
	{
		Debug.Log("StartCutBack");

		// Starting at 20% width makes the background open horizontally to full scale over 0.3s.
		goCutback.transform.localScale = new Vector3(0.2f, 1, 1);
		goCutback.SetActive(true);

		Hashtable params_scale = new Hashtable();
		params_scale.Add("scale", new Vector3(1, 1, 1));
		params_scale.Add("time", 0.3f);
		iTween.ScaleTo(goCutback, params_scale);

		Invoke("StartCutChar", 0.2f);
	}

	void EndCutBack()
	{
		Debug.Log("EndCutBack");

		Hashtable params_scale = new Hashtable();
		// Collapses the background to zero height over 0.3s, and EndFade starts just as it
		// finishes.
		params_scale.Add("scale", new Vector3(1, 0, 1));
		params_scale.Add("time", 0.3f);
		iTween.ScaleTo(goCutback, params_scale);

		Invoke("EndFade", 0.3f);
	}

	void StartCutChar()
	{
		Debug.Log("StartCutChar");

		// Starts from zero scale so the character grows to 0.8 while fading in.
		goCutChar.transform.localScale = new Vector3(0f, 0f, 0f);
		goCutChar.SetActive(true);

		goCutChar.GetComponent<TweenAlpha>().from = 0;
		goCutChar.GetComponent<TweenAlpha>().to = 1;
		TweenAlpha.Begin(goCutChar, 0.5f, 1);

		Hashtable params_scale = new Hashtable();
		params_scale.Add("scale", new Vector3(0.8f, 0.8f, 0.8f));
		params_scale.Add("time", 0.5f);
		iTween.ScaleTo(goCutChar, params_scale);

		// The afterimage starts 0.2s in; the fade-out waits 0.5s, until the grow-in tween has
		// ended.
		Invoke("StartCutChatFade", 0.2f);
		Invoke("EndCutChar", 0.5f);
	}

	void EndCutChar()
	{
		Debug.Log("EndCutChar");

		goCutChar.GetComponent<TweenAlpha>().from = 1;
		goCutChar.GetComponent<TweenAlpha>().to = 0;
		TweenAlpha.Begin(goCutChar, 0.5f, 0);

		Hashtable params_scale = new Hashtable();
		params_scale.Add("scale", new Vector3(1, 1, 1));
		params_scale.Add("time", 0.5f);
		iTween.ScaleTo(goCutChar, params_scale);

		// The background closes at 0.5s, once the character has faded out.
		Invoke("EndCutBack", 0.5f);
	}

	void StartCutChatFade()
	{
		Debug.Log("StartCutChatFade");

		// Begins at the character's 0.8 scale and grows to 1.5 while fading out, giving an
		// expanding afterimage.
		goCutCharFade.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		goCutCharFade.SetActive(true);

		goCutCharFade.GetComponent<TweenAlpha>().from = 1;
		goCutCharFade.GetComponent<TweenAlpha>().to = 0;
		TweenAlpha.Begin(goCutCharFade, 0.5f, 0);

		Hashtable params_scale = new Hashtable();
		params_scale.Add("scale", new Vector3(1.5f, 1.5f, 1.5f));
		params_scale.Add("time", 0.5f);
		iTween.ScaleTo(goCutCharFade, params_scale);
	}
}
