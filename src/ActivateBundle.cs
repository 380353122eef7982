using UnityEngine;

public class ActivateBundle : MonoBehaviour
{

    public GameObject BundleObj;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Called from outside, for example by a UI event; it only turns BundleObj on and never off.
    /// </summary>
    public void ActiveBundle()
    {
        BundleObj.SetActive(true);
    }
}
