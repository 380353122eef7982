/*
 * Gives three menu buttons a pressed look by swapping the Image sprite. Each Stay method sets the
 * button's second sprite, and the matching Exit method puts the first one back, so the two must be
 * called as a pair for a button to look normal again.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuButtonEvents : MonoBehaviour {

    public GameObject playBtn;
    public Sprite playSprite,playSprite2;

    public GameObject FeedbackBtn;
    public Sprite FeedbackSprite, FeedbackSprite2;

    public GameObject MoreappsBtn;
    public Sprite moreappSprite, moreappSprite2;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    // PLay Button

    public void PlayClickStay()
    {
        playBtn.GetComponent<Image>().sprite = playSprite2;
    }

    public void PlayClickExit()
    {
        playBtn.GetComponent<Image>().sprite = playSprite;
    }

    // More Apps  Button
    public void MoreappClickStay()
    {
        MoreappsBtn.GetComponent<Image>().sprite = moreappSprite2;
    }

    public void MoreappClickExit()
    {
        MoreappsBtn.GetComponent<Image>().sprite = moreappSprite;
    }

    // FeedBack Button
    public void FeedbackClickStay()
    {
        FeedbackBtn.GetComponent<Image>().sprite = FeedbackSprite2;
    }

    public void FeedbackClickExit()
    {
        FeedbackBtn.GetComponent<Image>().sprite = FeedbackSprite;
    }
}
