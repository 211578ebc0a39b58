/*
 * Drives the main menu, where every public ...Pressed method first plays the click sound. Start
 * and SoundButtonPressed keep exactly one sound button visible, matching the global AudioListener
 * pause flag. StartButtonPressed loads a scene in the background while widening a bar,
 * ShareButtonPressed opens the Android share chooser with the store link, and the remaining
 * buttons open the store page or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Menu : MonoBehaviour
{
    public Button soundOnButton;
    public Button soundOffButton;
    public Button startButton;
    AsyncOperation async;
    public GameObject clickSound;

    public GameObject loadingBackground;
    public GameObject loading;

    /// <summary>
    /// Static so that body's field initializer can read it, since instance field initializers
    /// cannot refer to other instance fields.
    /// </summary>
    static string packageName = "com.calrelor.wonderplanefly";
    
    string subject = "Wonder Plane Fly";
    string body = "https://play.google.com/store/apps/details?id=" + packageName;

    private void Start()
    {
        if(AudioListener.pause == true)
        {
            soundOffButton.gameObject.SetActive(true);
            soundOnButton.gameObject.SetActive(false);
        }
        else
        {
            soundOnButton.gameObject.SetActive(true);
            soundOffButton.gameObject.SetActive(false);
        }
    }

    private void Update()
    {
        
    }

    public void StartButtonPressed(string sceneName)
    {
        clickSound.GetComponent<AudioSource>().Play();
        // Starts the coroutine by its name, passing sceneName as its single argument.
        StartCoroutine("LoadingProgress", sceneName);
    }

    IEnumerator LoadingProgress(string sceneName)
    {
        // Disabling the button stops a second press from starting a second load.
        startButton.interactable = false;

        loadingBackground.gameObject.SetActive(true);
        loading.gameObject.SetActive(true);

        loading.GetComponent<RectTransform>().sizeDelta = new Vector2(0, loading.GetComponent<RectTransform>().rect.height);

        async = SceneManager.LoadSceneAsync(sceneName);
        // With activation held back, progress stops at 0.9 and isDone stays false until activation
        // is allowed.
        async.allowSceneActivation = false;

        while(!async.isDone)
        {
            // Scales progress to a width of 500 units, so a progress of 0.45 gives a width of 225.
            loading.GetComponent<RectTransform>().sizeDelta = new Vector2(async.progress * 500, loading.GetComponent<RectTransform>().rect.height);

            // Reaching 0.9 means the load is waiting only on activation, so the bar is filled and
            // the scene may switch; isDone then ends the loop.
            if (async.progress == 0.9f)
            {
                loading.GetComponent<RectTransform>().sizeDelta = new Vector2(500, loading.GetComponent<RectTransform>().rect.height);
                async.allowSceneActivation = true;
            }

            yield return null;
        }
    }

    public void SoundButtonPressed()
    {
        clickSound.GetComponent<AudioSource>().Play();

        AudioListener.pause = !AudioListener.pause;

        if(AudioListener.pause == true)
        {
            soundOffButton.gameObject.SetActive(true);
            soundOnButton.gameObject.SetActive(false);
        }
        else
        {
            soundOnButton.gameObject.SetActive(true);
            soundOffButton.gameObject.SetActive(false);
        }
    }

    public void ShareButtonPressed()
    {
        clickSound.GetComponent<AudioSource>().Play();
        StartCoroutine(ShareAndroidText());
    }

    public void RateButtonPressed()
    {
        clickSound.GetComponent<AudioSource>().Play();
        Application.OpenURL("market://details?id=" + packageName + "&hl=tr/");
    }

    public void ExitButtonPressed()
    {
        clickSound.GetComponent<AudioSource>().Play();
        Application.Quit();
    }

    /// <summary>
    /// Runs the same share flow as ShareButtonPressed, but without the click sound.
    /// </summary>
    public void OnAndroidTextSharingClick()
    {
        StartCoroutine(ShareAndroidText());
    }

    IEnumerator ShareAndroidText()
    {
        yield return new WaitForEndOfFrame();
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        // Builds a plain-text ACTION_SEND intent with subject and body as extras.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

        // Wraps the intent in a chooser so the user picks the target app, and starts it from
        // Unity's current activity.
        AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
        currentActivity.Call("startActivity", jChooser);
    }
}
