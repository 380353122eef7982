/*
 * Drives a vehicle through four WheelColliders from UI button calls. The Apply and End methods
 * only set flags. Each Update, while GameController.isGameover is false, turns those flags into
 * motor or brake torque, copies steer onto the front wheels and spins the visual tyres. Start
 * reads the steering and four-wheel-drive settings from PlayerPrefs and adds a looping idle
 * AudioSource. Pause clears input and clamps every wheel with a heavy brake.
 */
using UnityEngine;

using UnityEngine.UI;
public class CarController : MonoBehaviour
{

    public float maxSteer = 30;
    public float divider = 30f;
    public bool isDumper, isRoller;
    public Transform[] wheels;
    public Transform[] frdisks;
    public Transform[] tyre;
    GameObject car;
    public Vector3 Center_of_Mass;
    public Vector3 Center_of_Mass_Break;
    public float enginePower = 0f;
    public float power = 0f;
    public float brake = 0f;
    public float steer = 0f;
    public bool isForwardGear = true;
    int keypressed;
    bool front;
    bool back;
    private bool apply_gas = false;
    private bool apply_brakes = false;
    private bool isPaused = false;
    private bool animat = false;
    CarController carscript;
    private Vector3 v3StartRot;
    private Vector2 v2Axis;
    private float fStartAngle;
    private bool flag = false;
    private Vector2 lastMousePosition;
    public float totalRotation = 0f;
    private bool reachedMaxRotation;
    private bool isMouseUp = false;
    private int platform;
    private RaycastHit hitt;
    public int i;
    private RaycastHit hit,hit2;
    private Ray ray;
    private string gearstring = "Forward";
    private bool isGameOver = false;
    WheelHit whit;
    public bool isFourWheelDrive, isGameStart;
    public AudioClip sound_carIdle;
    public AudioSource carIdle_audio;
    public AudioClip crashsound;
    private bool isCollisionEnable = true;
    private bool EngineStart = true;
    private float timeToCollide;
    public bool soundPlay = true;
    public bool soundStopFlag = true;
    private string previousCollider = string.Empty;
    private Texture2D handleTexture;
    private RaycastHit hitinside;
    
    private bool StartTheCar = false;
    public float Brake = 0f;
    bool touchDown;

    void Start()
    {
         // Stamped at load time; Update turns collisions back on 0.5 s after this stamp once
         // isCollisionEnable has been cleared.
         timeToCollide = Time.timeSinceLevelLoad;
         isCollisionEnable = true;
                
                GetComponent<Rigidbody>().centerOfMass = Center_of_Mass;
        isForwardGear = true;
        apply_gas = false;
        apply_brakes = false;

        platform = (int)Application.platform;
        carscript = (CarController)transform.GetComponent("CarController");
        flag = false;

        // With the default of 20 this gives 270 / 20 = 13.5, and the 270f literal makes the
        // division floating-point, so a saved 0 yields positive infinity.
        divider = 270f / PlayerPrefs.GetInt("steer", 20);
        // Any saved value other than 1, including 0 when the key is missing, means rear-wheel
        // drive.
        isFourWheelDrive = PlayerPrefs.GetInt("fourwheeldrive")==1;
        //Sound idle for car
        sound_carIdle = (AudioClip)Resources.Load("Sounds/Car Idle", typeof(AudioClip));
        //handle texture
        handleTexture = (Texture2D)Resources.Load("handle", typeof(Texture2D));
        
      // Adds a new source at runtime, which replaces any AudioSource assigned to this field in the
      // Inspector.
      carIdle_audio = transform.gameObject.AddComponent<AudioSource>();
        carIdle_audio.clip = sound_carIdle;
        carIdle_audio.playOnAwake = false;
        carIdle_audio.rolloffMode = AudioRolloffMode.Linear;
        carIdle_audio.volume = 0.2f;
        carIdle_audio.loop = true;
        // The idle loop starts 2 seconds after Start.
        carIdle_audio.PlayDelayed(2);
    }

    public void SoundPlayOneTime()
    {
        soundPlay = false;
        soundStopFlag = true;
    }
    /// <summary>
    /// Stops the idle loop and flips both flags the opposite way to SoundPlayOneTime.
    /// </summary>
    public void SoundStop()
    {
        carIdle_audio.Stop();
        soundStopFlag = false;
        soundPlay = true;
    }
    public void isGameStarted(bool started)
    {
        isGameStart = started;
    }
   void Update()
    {
        if (GameController.isGameover == false)
        {

            // Kinematic bodies and dumpers skip the tyre animation in this call.
            if (GetComponent<Rigidbody>().isKinematic == false && isDumper==false)
                MoveTheTyres();

            // Restored every frame, so Center_of_Mass_Break set below lasts only for frames in
            // which the brake is held.
            GetComponent<Rigidbody>().centerOfMass = Center_of_Mass;
        // Power and brake are rebuilt from the flags every frame, and gas is checked first, so it
        // wins if both flags are set.
        power = 0f;
        brake = 0f;
        if (apply_gas == true)
        {
              
           
            if (isForwardGear)
            {
                power = 0.6f;

            }
            else
            {
                
                // Reverse uses the same 0.6 factor with the sign flipped.
                power = -0.6f;
            }
        }
        else if (apply_brakes == true)
        {
                GetComponent<Rigidbody>().centerOfMass = Center_of_Mass_Break;
                // Brake torque scales with body mass, so a 1500 kg vehicle gets 75.
                brake = GetComponent<Rigidbody>().mass * 0.05f;

        }

        // With enginePower 1000, forward gives 600 motor torque and reverse gives -600.
        power = power * enginePower;
        // Only colliders 0 and 1 steer, so wheels[0] and wheels[1] must be the front wheels.
        GetCollider(0).steerAngle = steer;
        GetCollider(1).steerAngle = steer;

        // Braking zeroes motor torque on all four wheels.
        if (brake > 0)
        {
            GetCollider(0).brakeTorque = brake;
            GetCollider(1).brakeTorque = brake;
            GetCollider(2).brakeTorque = brake;
            GetCollider(3).brakeTorque = brake;
            GetCollider(0).motorTorque = 0;
            GetCollider(1).motorTorque = 0;
            GetCollider(2).motorTorque = 0;
            GetCollider(3).motorTorque = 0;
        }
        else
        {
            // Rear wheels 2 and 3 always drive, and fronts 0 and 1 join them only with four-wheel
            // drive.
            GetCollider(0).brakeTorque = 0;
            GetCollider(1).brakeTorque = 0;
            GetCollider(2).brakeTorque = 0;
            GetCollider(3).brakeTorque = 0;
            GetCollider(0).motorTorque = 0;
            GetCollider(1).motorTorque = 0;
            GetCollider(2).motorTorque = power;
            GetCollider(3).motorTorque = power;
            if (isFourWheelDrive)
            {
                GetCollider(0).motorTorque = power;
                GetCollider(1).motorTorque = power;
            }
        }


        if (Time.timeSinceLevelLoad-timeToCollide>0.5f && isCollisionEnable == false)
        {
            isCollisionEnable = true;
        }

        }

    }

        //Function to stop all sounds
    public void stopAllSounds()
        {
            carIdle_audio.Stop();
        }

    //Change steer and wheels rotation according to the angle and power
    public void MoveTheTyres()
    {

        frdisks[0].localRotation = Quaternion.Euler(0, GetCollider(0).steerAngle, 0);
        frdisks[1].localRotation = Quaternion.Euler(0, GetCollider(1).steerAngle, 0);

        // rpm times 6 converts revolutions per minute to degrees per second (360 / 60), so at 100
        // rpm a tyre turns 600 degrees per second.
        tyre[0].Rotate(GetCollider(0).rpm * 6 * Time.deltaTime, 0, 0);
        tyre[1].Rotate(GetCollider(1).rpm * 6 * Time.deltaTime, 0, 0);
        tyre[2].Rotate(GetCollider(2).rpm * 6 * Time.deltaTime, 0, 0);
        tyre[3].Rotate(GetCollider(3).rpm * 6 * Time.deltaTime, 0, 0);
        if (isDumper)
        {
            // The extra dumper tyres copy rear-axle rpm, alternating between colliders 2 and 3, so
            // tyre needs ten entries when isDumper is set.
            tyre[4].Rotate(GetCollider(2).rpm * 6 * Time.deltaTime, 0, 0);
            tyre[5].Rotate(GetCollider(3).rpm * 6 * Time.deltaTime, 0, 0);
            tyre[6].Rotate(GetCollider(2).rpm * 6 * Time.deltaTime, 0, 0);
            tyre[7].Rotate(GetCollider(3).rpm * 6 * Time.deltaTime, 0, 0);
            tyre[8].Rotate(GetCollider(2).rpm * 6 * Time.deltaTime, 0, 0);
            tyre[9].Rotate(GetCollider(3).rpm * 6 * Time.deltaTime, 0, 0);

        }

    }

    WheelCollider GetCollider(int n)
    {
        // Looked up on every call, so n must be 0 to 3 and each wheel must carry a WheelCollider.
        return wheels[n].gameObject.GetComponent<WheelCollider>();

    }

    public void Pause(bool val)
    {
        //disable
        isPaused = val;
        power = 0f;
        brake = 0f;
        apply_brakes = false;
        apply_gas = false;

        // For a 1500 kg body this is 1350, eighteen times the normal 0.05 braking factor. Update
        // does not read isPaused, so these torques hold only until Update next rewrites them,
        // unless the game is over.
        GetCollider(0).brakeTorque = GetComponent<Rigidbody>().mass * 0.9f;
        GetCollider(1).brakeTorque = GetComponent<Rigidbody>().mass * 0.9f;
        GetCollider(2).brakeTorque = GetComponent<Rigidbody>().mass * 0.9f;
        GetCollider(3).brakeTorque = GetComponent<Rigidbody>().mass * 0.9f;
        
        GetCollider(0).motorTorque = 0;
        GetCollider(1).motorTorque = 0;
        GetCollider(2).motorTorque = 0;
        GetCollider(3).motorTorque = 0;

    }
        private void SetGameOverWithCrash(bool val){ isGameOver = val;}

        public void ApplyGas()
        {
            // Gas always selects forward gear and cancels braking.
            isForwardGear = true;
            apply_gas = true;
        apply_brakes = false;
        }

        public void EndGas()
        {
            apply_gas = false;
        }

        /// <summary>
        /// Reverse leaves apply_brakes as it is, and because gas is checked first in Update,
        /// reverse wins over a held brake.
        /// </summary>
        public void ApplyReverse()
        {
            apply_gas = true;
            isForwardGear = false;
        }

        /// <summary>
        /// The gear stays in reverse after release until ApplyGas sets it forward again.
        /// </summary>
        public void EndReverse()
        {
            apply_gas = false;
            isForwardGear = false;
        }

        public void ApplyBrake()
        {
            // Braking cancels gas, and releasing the brake does not restore it.
            apply_brakes = true;
            apply_gas = false;
        }

        public void EndBrake()
        {
            apply_brakes = false;

        }

        public void Default()
        {
    }
}
