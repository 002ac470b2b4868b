/*
 * Handles the main menu buttons. Play loads MainScene. A how-to-play pager moves through
 * HowToPlayWindows using howtoplayindex. Other buttons open the controls window or open
 * inspector-set links through Application.OpenURL. Each handler plays Click on this object's
 * AudioSource.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class MenuUI : MonoBehaviour
{

    /// <summary>
    /// Links are set in the inspector and passed to Application.OpenURL as they are.
    /// </summary>
    public string FacebookURL;
    public string TwitterURL;
    public string Instagram;
    public string MoreGamesURL;
    public int howtoplayindex;
    
    public GameObject[] HowToPlayWindows;
    public GameObject ControlsWindow;
    public AudioClip Click;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    /// <summary>
    /// Hides pages 0–5 and then shows page i. The array needs at least six entries, and an index
    /// outside it throws IndexOutOfRangeException.
    /// </summary>
    public void ChangeWindow(int i)
    {
        HowToPlayWindows[0].gameObject.SetActive(false);
        HowToPlayWindows[1].gameObject.SetActive(false);
        HowToPlayWindows[2].gameObject.SetActive(false);
        HowToPlayWindows[3].gameObject.SetActive(false);
        HowToPlayWindows[4].gameObject.SetActive(false);
        HowToPlayWindows[5].gameObject.SetActive(false);
        HowToPlayWindows[i].gameObject.SetActive(true);
    }
    /// <summary>
    /// Leaves howtoplayindex unchanged. HowToPlayButton resets it to 0 on the next open.
    /// </summary>
    public void Close()
    {
        GetComponent<AudioSource>().PlayOneShot(Click);
        HowToPlayWindows[0].gameObject.SetActive(false);
        HowToPlayWindows[1].gameObject.SetActive(false);
        HowToPlayWindows[2].gameObject.SetActive(false);
        HowToPlayWindows[3].gameObject.SetActive(false);
        HowToPlayWindows[4].gameObject.SetActive(false);
        HowToPlayWindows[5].gameObject.SetActive(false);

        ControlsWindow.gameObject.SetActive(false);
        
    }
    public void PlayButton()
    {
        GetComponent<AudioSource>().PlayOneShot(Click);
        Application.LoadLevel("MainScene");
    }
    public void HowToPlayButton()
    {
        GetComponent<AudioSource>().PlayOneShot(Click);
        howtoplayindex = 0;
        ChangeWindow(howtoplayindex);
    }
    /// <summary>
    /// Clamped to 5, so pressing Next on the last page shows it again.
    /// </summary>
    public void HowToPlayNext()
    {
        GetComponent<AudioSource>().PlayOneShot(Click);
        howtoplayindex++;
        if(howtoplayindex >= 5)
        {
            howtoplayindex = 5;
        }
        ChangeWindow(howtoplayindex);
    }
    /// <summary>
    /// Clamped to 0, so pressing Back on the first page shows it again.
    /// </summary>
    public void HowToPlayBack()
    {
        GetComponent<AudioSource>().PlayOneShot(Click);
        howtoplayindex--;
        if (howtoplayindex <= 0)
        {
            howtoplayindex = 0;
        }
        ChangeWindow(howtoplayindex);

    }
    public void ControlsButton()
    {
        GetComponent<AudioSource>().PlayOneShot(Click);
        ControlsWindow.gameObject.SetActive(true);
    }

    public void FacebookButton()
    {
        GetComponent<AudioSource>().PlayOneShot(Click);
        Application.OpenURL(FacebookURL);
    }

    public void TwitterButton()
    {
        GetComponent<AudioSource>().PlayOneShot(Click);
        Application.OpenURL(TwitterURL);
    }

    public void MoreGamesButton()
    {
        GetComponent<AudioSource>().PlayOneShot(Click);
        Application.OpenURL(MoreGamesURL);
    }
    public void InstagramButton()
    {
        GetComponent<AudioSource>().PlayOneShot(Click);
        Application.OpenURL(Instagram);
    }
   
}
