/*
 * Plays a timed intro from level load. Only the fall camera is on while fallingObject slides and
 * this object spins, then after 11 s the other cameras return and this object destroys itself.
 */
using UnityEngine;

public class FallingStone : MonoBehaviour {

    public GameObject fallingObject;
    public Camera fallCamera;
    public Camera mainCamera;
    public Camera secondCamera;
    public Camera uiCamera;
    // Use this for initialization
    void Start()
    {
        mainCamera.enabled = false;
        secondCamera.enabled = false;
        fallCamera.enabled = true;
        uiCamera.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        float levelTimer = Time.timeSinceLevelLoad;
        if (levelTimer < 6)
        {
            // Moves 0.01 units per frame on local -z, so the distance depends on frame rate: at 60
            // fps it is about 3.6 units over the 6 s.
            fallingObject.transform.Translate(0.0f, 0.0f, -0.01f);
        }
           
        if(levelTimer < 10)
            { 
                transform.Rotate(new Vector3(1.2f, 0, 2.5f));
            }
        // Between 10 and 11 s nothing changes; destroying the object ends Update, so the cameras
        // are switched back once.
        if (levelTimer > 11)
        {
            mainCamera.enabled = true;
            fallCamera.enabled = false;
          uiCamera.enabled = true;
         secondCamera.enabled = true;
            Destroy(transform.gameObject);
        }
        
    }
}
