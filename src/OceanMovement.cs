using UnityEngine;

/// <summary>
/// Scrolls the water texture vertically to follow the excavator's direction.
/// </summary>
public class OceanMovement : MonoBehaviour
{

    /// <summary>
    /// Static, so the last instance whose Start runs sets the speed for all instances.
    /// </summary>
    public static float Speed; //Speed of offset only change throug inspector....
    public float UserSpeed = 1;

    // Use this for initialization
    void Start()
    {
        Speed = UserSpeed;
    }

    // Update is called once per frame
    void Update()
    {
        //if u are using single water screen then only use this script.
        //Texture offseting according to time....Main concept...

        if (ExcavatorHandler.isForward)
        {
            // The offset comes from Time.time, not a running total. Reversing jumps to the
            // mirrored offset and stopping snaps it to 0; at Speed 1 after 10 s the offset is 10.
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0f, Time.time * Speed);

        }
        else if (ExcavatorHandler.isReverse)
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0f, -(Time.time * Speed));
        }
        else
        {
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0f, Time.time * 0);
        }
    }
}
