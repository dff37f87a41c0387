/*
 * Plays sound effects through this object's AudioSource: each public method passes the clip at its
 * own fixed index of _audio to PlayOneShot, so several effects can overlap, and StopAudio calls
 * Stop on that same source.
 */
using UnityEngine;

public class AudioHandler : MonoBehaviour 
{
	public	AudioClip[] _audio = new AudioClip[2];
	
	public void CollectCoinSound()
	{
		audio.PlayOneShot(_audio[0]);
	}
	
	public void PowerUpSound()
	{
		audio.PlayOneShot(_audio[1]);
	}
	
	public void JumpSound()
	{
		audio.PlayOneShot(_audio[2]);
	}
	
	public void LeftMoveSound()
	{
		audio.PlayOneShot(_audio[3]);
	}
	
	public void NewRecord()
	{
		audio.PlayOneShot(_audio[4]);
	}
	
	public void PlayerKill()
	{
		audio.PlayOneShot(_audio[5]);
	}
	
	public void RightMove()
	{
		audio.PlayOneShot(_audio[6]);
	}
	
	public void Running()
	{
		audio.PlayOneShot(_audio[7]);
	}
	
	public void TokenShow()
	{
		audio.PlayOneShot(_audio[8]);
	}
	
	public void ZombieKill()
	{
		audio.PlayOneShot(_audio[9]);
	}
	
	public void StopAudio()
	{
		audio.Stop();
	}
}
