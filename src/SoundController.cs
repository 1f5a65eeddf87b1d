/*
 * Picks a random track from musics, starts it at zero volume, and fades it in through a coroutine.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// Controla o som de background do jogo
/// </summary>
public class SoundController : MonoBehaviour
{
    public AudioSource manager;
    int beingPlayed;
    public AudioClip[] musics;
    // Use this for initialization
    void Start()
    {
        manager = this.GetComponent<AudioSource>();
        // The upper bound is exclusive, so any track can be picked; an empty array throws here.
        manager.clip = musics[Random.Range(0, musics.Length)];
        manager.Play();
        manager.volume = 0;
        this.StartCoroutine("fade");
        manager.enabled = (ProfileStatus.instance.SoundVolume) ? true : false;
    }

    IEnumerator fade()
    {
        while (manager.volume < 0.65f)
        {
            // About 6500 frames to reach 0.65, roughly 108 seconds at 60 fps.
            manager.volume += 0.0001f;
            yield return null;
        }
    }

}
