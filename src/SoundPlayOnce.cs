using System.Collections;
using UnityEngine;

/// <summary>
/// 一次性播放的 Audio 资源
/// 这可以在一起播放多个效果音。
/// </summary>
public class SoundPlayOnce : SoundPlay
{
	/// <summary>
	/// 关于播放完了以后的回调
	/// </summary>
	public delegate void OnPlayDoneDelegate(SoundPlayOnce spo);



	/// <summary>
	/// 播放一次性音的类型
	/// </summary>
	public enum E_PLAY_ONCE_SOUND_KIND
	{
		Unknown,		//应该不存在的东西
		FX,				//效果音
		UI,				//UI 效果音..
	}


	/// <summary>
	/// 这次的播放的音的类型
	/// </summary>
	private E_PLAY_ONCE_SOUND_KIND _soundKind;

	/// <summary>
	/// 这次的播放的音的ID
	/// </summary>
	private int _soundPID;


	/// <summary>
	/// play完了以后的回调
	/// </summary>
	private OnPlayDoneDelegate _onPlayDone;


	/// <summary>
	/// 创建
	/// </summary>
	/// <returns></returns>
	public static SoundPlayOnce Create(Transform trParent)
	{
		GameObject go = new GameObject("Empty_SoundPlayOnce");
		SoundPlayOnce spo = go.AddComponent<SoundPlayOnce>();
		spo.Init(trParent);
		return spo;
	}



	/// <summary>
	/// 这次的播放的音的类型
	/// </summary>
	public E_PLAY_ONCE_SOUND_KIND soundKind
	{
		get
		{
			return _soundKind;
		}
	}

	/// <summary>
	/// 这次的播放的音的PID
	/// </summary>
	public int soundPID
	{
		get
		{
			return _soundPID;
		}
	}

	protected override void OnDestroy()
	{
		_onPlayDone = null;
		base.OnDestroy();
	}


	/// <summary>
	/// With bReportPlayDone false the callback is dropped silently, and the coroutine's later
	/// report does nothing.
	/// </summary>
	protected override void onForceStop (bool bReportPlayDone)
	{
		if (bReportPlayDone)
		{
			reportPlayDone();
		}
		else
		{
			_onPlayDone = null;
		}
	}

	/// <summary>
	/// 播放音
	/// </summary>
	/// <param name="kind">Kind.</param>
	/// <param name="pid">Pid.</param>
	/// <param name="clip">Clip.</param>
	/// <param name="volume">Volume.</param>
	/// <param name="pos">Position.</param>
	/// <param name="func">Func.</param>
	public void Play(E_PLAY_ONCE_SOUND_KIND kind, int pid, AudioClip clip, float volume, ref Vector3 pos, OnPlayDoneDelegate func)
	{
		_soundKind = kind;
		_soundPID = pid;
		// The base Play is called before the callback is stored, so a done report triggered during
		// that call cannot reach the new callback.
		Play(clip, volume, false, false, 1f);
		cachingTR.localPosition = pos;
		_onPlayDone = func;

		// Without a callback no polling coroutine runs, so the object is never deactivated here
		// and stays active after the clip ends.
		if (_onPlayDone != null)
		{
			StartCoroutine(Co_PlayDoneCheck());
		}
	}

	IEnumerator Co_PlayDoneCheck()
	{
		// Polls once per frame; a clip that fails to start reports done on the first resumed
		// frame.
		while (_audioSource.isPlaying)
		{
			yield return null;
		}

		reportPlayDone();


		// Deactivated only after the callback, so the callback may still read soundKind and
		// soundPID.
		cachingGO.SetActive(false);
	}

	void reportPlayDone()
	{
		// The callback is cleared after it runs, so a forced stop and the coroutine together
		// report at most once.
		if (_onPlayDone != null)
		{
			_onPlayDone(this);
			_onPlayDone = null;
		}
	}
}
