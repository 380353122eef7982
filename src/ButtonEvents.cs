/*
 * Gives four UI buttons a pressed or hover look. Each Stay method puts the button's second sprite
 * on its Image, and the matching Exit method restores the first sprite. The methods are public and
 * take no parameters so they can be wired as UI event callbacks, and each one needs its GameObject
 * to carry an Image.
 */
using UnityEngine;
using UnityEngine.UI;
public class ButtonEvents : MonoBehaviour {
	public GameObject select;
	public Sprite selectSprite;
	public Sprite selectSprite2;
	public GameObject back;
	public Sprite backSprite;
	public Sprite backSprite2;
	public GameObject leftarrow;
	public Sprite leftsprite;
	public Sprite leftsprite2;
	public GameObject rightarrow;
	public Sprite rightsprite;
	public Sprite rightsprite2;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void SelectBtnStay(){
		select.GetComponent<Image>().sprite = selectSprite2;
	}
	public void SelectBtnExit(){
		select.GetComponent<Image>().sprite = selectSprite;
	}
	public void BackBtnStay(){
		back.GetComponent<Image>().sprite = backSprite2;
	}
	public void BackBtnExit(){
		back.GetComponent<Image>().sprite = backSprite;
	}
	public void LeftArrowStay(){
		leftarrow.GetComponent<Image>().sprite = leftsprite2;
	}
	public void LeftArrowExit(){
		leftarrow.GetComponent<Image>().sprite = leftsprite;
	}
	public void RightArrowStay(){
		rightarrow.GetComponent<Image>().sprite = rightsprite2;
	}
	public void RightArrowExit(){
		rightarrow.GetComponent<Image>().sprite = rightsprite;
	}
	
}
