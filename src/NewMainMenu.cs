/*
 * Main menu built on UI Buttons. Start may open the rate-us dialog, which disables the Play,
 * Feedback and more-apps buttons through Active until LikeUS or Dissmiss closes it and turns them
 * back on.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewMainMenu : MonoBehaviour
{

    public GameObject rateUsDialoge;
    public GameObject Play, Feedback, moreApps;

    // Use this for initialization
    void Start()
    {

        ShowDailoge();
    }
    void OnApplicationQuit()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    public void PlayButton()
    {
        Application.LoadLevel(1);

    }
    void ShowDailoge()
    {

        // Passes only for a stored 2. The counter is reset to 0, so the dialog does not reopen on
        // the next menu load unless the value becomes 2 again.
        if (PlayerPrefs.GetInt("rateus") > 1 && PlayerPrefs.GetInt("rateus") < 3)
        {
            rateUsDialoge.SetActive(true);
            Active(false);
            PlayerPrefs.SetInt("rateus", 0);
        }
        else if (PlayerPrefs.GetInt("rateus") == 2)
        {
            PlayerPrefs.SetInt("rateus", 0);
        }
    }

    public void FeedBack()
    {
        AndroidJavaClass myObject = new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
        AndroidJavaObject activityJO = myObject.CallStatic<AndroidJavaObject>("instance");
    }

    public void LikeUS()
    {
        // Storing 3 moves the counter away from the value ShowDailoge checks; Dissmiss leaves the
        // counter unchanged.
        PlayerPrefs.SetInt("rateus", 3);
        rateUsDialoge.SetActive(false);
        Active(true);
    }
    public void Dissmiss()
    {
        rateUsDialoge.SetActive(false);
        Active(true);
    }

    public void MoreApps()
    {
        AGameUtils.moreAppsLink();
    }

    void Active(bool t)
    {
        Play.GetComponent<Button>().interactable = t;
        Feedback.GetComponent<Button>().interactable = t;
        moreApps.GetComponent<Button>().interactable = t;
    }

}
