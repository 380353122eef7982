/*
 * On start, and only if this object is tagged "Maincar", it fetches the CarController on the first
 * "Maincar"-tagged object and sets carIdle_audio to loop the idle clip. Objects with any other tag
 * leave the audio sources untouched.
 */
using UnityEngine;

public class CarAudioController : MonoBehaviour {

    public AudioClip Reversesound;
    public AudioClip breaksound;
    public AudioClip accelerationsound;
    public AudioClip caridle;
    public AudioSource carIdle_audio;
    public AudioSource race_break_audio;
    private CarController carscript;
	// Use this for initialization
	void Start () {

        if (this.tag == "Maincar")
        {
            carscript = (CarController)GameObject.FindGameObjectWithTag("Maincar").GetComponent("CarController");

            carIdle_audio.clip = caridle;
            carIdle_audio.playOnAwake = true;
            carIdle_audio.loop = true;
        }
	}
}
