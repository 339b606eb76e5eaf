/*
 * A page for a recorded sound. Playing loads the clip named by filename from the Microphone cache,
 * plays it and runs a coroutine that fills the progress bar until playback ends or the clip length
 * passes. The name field's cover button opens the keyboard and the typed value is kept in
 * displayName. When a saved clip reports back, its name goes to PlayerPrefs and newRecordedSound
 * is set.
 */
using UnityEngine;
using System.Collections;

public class RecordView : AlarmPageView 
{
	public InputResponder btnRecord;
	public InputResponder btnPlay;
	public ProgressBar progressBar;
	public static bool newRecordedSound = false;
	
	private bool recordBtnIsRecord = true;
	
	public string filename;
	public string displayName;

	public InputResponder textFieldButton;
	public TextField textField;

	public tk2dSprite recordIcon;

	public bool hasContent = false;

	void Start()
	{
		btnPlay.onTouch = play;
		textField.finished += textFieldFinished;
		textFieldButton.onTouch = focusTextField;

		Debug.Log("RECORD VIEW START " + filename);
		
		hasContent = true;
		
		textField.text = displayName;
		
		recordIcon.renderer.enabled = false;
		// State 1 is the idle play button; play switches to 0 while sound runs.
		btnPlay.animator.State = 1;
	}

	public override void onShow()
	{
		base.onShow();
		
		btnRecord.transform.parent.gameObject.SetActive(true);
	}

	public override void onHide()
	{
		base.onHide();
	}
	
	void play()
	{
		btnPlay.animator.State = 0;
		
		float duration = Microphone.PlaybackContentCache(filename).length;
		
		recordIcon.renderer.enabled = true;
		
		Microphone.PlayCached();
		progressBar.gameObject.SetActive(true);

		StartCoroutine(IWaitForPlay(duration));
	}

	private IEnumerator IWaitForPlay(float duration)
	{
		float elapsed = 0.0f;
		
		btnPlay.animator.State = 0;
		
		recordIcon.renderer.enabled = true;
		
		// Progress is elapsed over the clip length, e.g. 1.5 of 3 seconds shows half.
		while (elapsed < duration)
		{
			progressBar.setProgress(elapsed / duration);
			progressBar.gameObject.SetActive(true);
			
			elapsed += Time.deltaTime;

			// In the first second after the level loads, elapsed restarts at 0 while the sound
			// plays, so the bar stays empty then.
			if (Time.timeSinceLevelLoad < 1.0f && Microphone.isPlayingCached)
				elapsed = 0.0f;
			
			// Stops as soon as cached playback ends, even before the length is reached.
			if (!Microphone.isPlayingCached)
				break;
			
			yield return null;
		}
		
		progressBar.gameObject.SetActive(false);
		
		btnPlay.animator.State = 1;
	}
	
	void record()
	{
		
	}
	
	private void setRecordStopButton(bool isRecord)
	{
		if (!isRecord)
		{
			recordBtnIsRecord = false;
			btnRecord.animator.State = 2; // red (stop state)
		}
		else
		{
			recordBtnIsRecord = true;
			btnRecord.animator.State = 1; // black (record state)
		}
	}

	public void focusTextField()
	{
		// The cover button hides while the keyboard is open and comes back in textFieldFinished.
		textFieldButton.gameObject.SetActive(false);
		textField.showKeyboard();
	}

	public void textFieldFinished(string val)
	{
		displayName = val;
		textFieldButton.gameObject.SetActive(true);
	}

	private static void onFinishedSavingClip(string s)
	{
		PlayerPrefs.SetString("CustomFileName", s);
		newRecordedSound = true;
	}

	private void onClipSaved(AudioClip clip)
	{
		// Cleared first; onFinishedSavingClip stores the saved name when the save reports back.
		PlayerPrefs.SetString("CustomFileName", "");
		Microphone.SaveClip(clip, "Custom", onFinishedSavingClip);
		gameObject.SetActive(false);
	}
}
