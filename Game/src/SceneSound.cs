/*
 * Plays the clip for id 10300 on the required AudioSource; any other id replays whatever clip is
 * already set.
 */
using UnityEngine;

// 场景音乐
[RequireComponent(typeof(AudioSource))]
public class SceneSound : MonoBehaviour
{
	public AudioClip _10300;

	public void PlaySound(int id)
	{
		switch(id)
		{
		case 10300:
			audio.clip = _10300;
			break;
		}
		audio.Play();
	}
}
