using UnityEngine;

public class ChangeChainTexture : MonoBehaviour {

    CarController carscript;

    // Use this for initialization
    void Start()
    {
        // Needs a parent. At the scene root, transform.parent is null and this throws.
        if (transform.parent.tag == "Maincar")
        {
            carscript = transform.parent.GetComponent<CarController>();
            
        }
    }
	
	// Update is called once per frame
	void Update () {
        if(carscript!=null)
        {
            


        }

    }
}
