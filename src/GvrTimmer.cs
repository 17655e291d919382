/*
 * Fills the jack image while the pointer stays on the button, and after four seconds hides Bg,
 * shows laugh, then invokes GVRclick four seconds later; leaving the button resets the fill.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;



public class GvrTimmer : MonoBehaviour
{
    public Button button;
    public Image jack;
    bool gvrstatus;           //是否进入gvr
	float gvrtimer;			//存储进入计时
    float Totaltime =4f;
	public UnityEvent GVRclick;
    public float value;
	public Image Playimage;
	public GameObject laugh;
	public GameObject Bg;
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update ()
	{
		if (gvrstatus)		//如果进入gvr
		{
			gvrtimer = gvrtimer + Time.deltaTime;
            // The fill runs from 0 to 1 over Totaltime, so after 2 seconds it reads 0.5.
            jack.fillAmount = gvrtimer / Totaltime;
            
            if (gvrtimer > Totaltime)		//停留4s，则传送
			{
                Bg.SetActive(false);
                laugh.SetActive(true);
                StartCoroutine("nextlevel");
                // Clearing the flag keeps the coroutine from starting again on later frames.
                gvrstatus=false;
			}
		}
        
	}

	
	public void GVROnButton()			//进入gvr
	{
		gvrstatus=true;
        Playimage.enabled = false;
	}

	public void GVROffsButton()			//离开gvr
	{
		gvrstatus=false;
        jack.fillAmount = 0;
		gvrtimer = 0;
        Playimage.enabled = true;
    }
    IEnumerator nextlevel()
    {
        // The event fires about 8 seconds after entering.
        yield return new WaitForSeconds(4f);
        GVRclick.Invoke();
       
    }
}
