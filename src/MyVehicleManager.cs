/*
 * Activates the vehicle and attachment for the stored level and points both camera followers at
 * it. Levels n and n+5 get the same setup for n from 0 to 4. A level outside 0–9 activates nothing
 * and leaves the followers untouched.
 */
using UnityEngine;

public class MyVehicleManager : MonoBehaviour {

    public GameObject[] Vehicles;
    public SmoothFollow sf;
    public SmoothFollowOld sf_old;
    public GameObject plough_component;
    public GameObject seed_component;
    public GameObject spray_component;
    public GameObject crane_controller;
    public GameObject tractor_controller;

    GameObject CameraObj;

    int current_level;

    void Start()
    {
        // GetInt returns 0 when the key is missing, so with no stored level the level 0 setup is
        // used.
        current_level = PlayerPrefs.GetInt("CurrentLevel");

        // This check stands apart from the chain below, but its levels do not overlap with that
        // chain, so at most one setup runs.
        if (current_level==0||current_level==2||current_level==5||current_level==7)
        {
            //tractor + plough
            Vehicles[0].SetActive(true);
            sf.SetTarget(Vehicles[0].transform);
            sf_old.SetTarget(Vehicles[0].transform);

            //seed 
            if ((current_level == 2)||(current_level == 7))
            {
                seed_component.SetActive(true);
            }
            else
            {
                plough_component.SetActive(true);
            }
        }
        if (current_level == 1||(current_level == 6))
        {
            //combine + plough
            Vehicles[2].SetActive(true);
            sf.SetTarget(Vehicles[2].transform);
            sf_old.SetTarget(Vehicles[2].transform);

            plough_component.SetActive(true);
        }
        else if (current_level == 3|| (current_level == 8))
        {
            //tracktor + water
            Vehicles[0].SetActive(true);
            sf.SetTarget(Vehicles[0].transform);
            sf_old.SetTarget(Vehicles[0].transform);
            spray_component.SetActive(true);
        }
        else if (current_level == 4|| (current_level == 9))
        {
            //excavator 
            Vehicles[3].SetActive(true);
            Vehicles[4].SetActive(true);
            crane_controller.SetActive(true);
            sf.SetTarget(Vehicles[3].transform);
            sf_old.SetTarget(Vehicles[3].transform);
        }
    }
}
