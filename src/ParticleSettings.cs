using UnityEngine;

public class ParticleSettings : MonoBehaviour {

    public ParticleEmitter[] Pe;
    bool fireFinished;
    public GameObject water;
    public GameObject waterBtn;

	// Use this for initialization
	void Start () {
        fireFinished = true;
	}
	
	// Update is called once per frame
	void Update () {
	  
        // Game over with code 2 is sent once, on the first frame emitter 1's maxSize is at or
        // below 0; fireFinished blocks repeats.
        if (Pe[1].maxSize <= 0&&fireFinished)
        {
            Debug.Log("fire finished");
            fireFinished = false;
            GameObject.FindGameObjectWithTag("Uicamera").SendMessage("GameOverMessage",2);
            water.SetActive(false);
            waterBtn.SetActive(false);
        }
    }

    //decreasing size of Water particles
    public void DecreaseParticles()
    {
        foreach (ParticleEmitter p in Pe)
        {
            // Each call shrinks every emitter by 0.009, so a size of 0.9 takes about 100 calls to
            // reach 0.
            p.maxSize -= 0.009f;
            p.minSize -= 0.009f;
        }
    }
}
