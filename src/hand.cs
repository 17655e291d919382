using UnityEngine;

/// <summary>
/// 地鼠脚本类.
/// </summary>
public class hand : MonoBehaviour
{

    /// <summary>
    /// 可见高度.
    /// </summary>
    public float visibileheight = 1.3f;

    /// <summary>
    /// 隐藏高度.
    /// </summary>
    public float hiddenheight = 1.1f;

    /// <summary>
    /// 升降速度.
    /// </summary>
    public float speed = 4f;

    /// <summary>
    /// The disapperduration地鼠可见时间.
    /// </summary>
    public float disapperduration = 0.5f;
    private playerController playerscrt; //玩家脚本.
    public string activehand = string.Empty;               //地鼠身体身体颜色标签.
    public BoxCollider[] boxcols;  
    private Vector3 pos;            //地鼠2当前位置.
    float disappertimmer;        //定义存储时间变量.
    Vector3 targetposition;      //地鼠目标位置变量.
    
    GameObject randomHand;       //存储地鼠颜色.

    Transform[] ts;
// Use this for initialization
    private void Start()
    {
        //获取Player优先级最高的脚本组件
        playerscrt = GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<playerController>();
        // Without includeInactive, children that are inactive at Start are left out of boxcols and
        // ts.
        boxcols = GetComponentsInChildren<BoxCollider>();
        ts= this.gameObject.GetComponentsInChildren<Transform>();
    }
	

	void Awake(){
		// Awake runs before Start, so the hand begins at hidden height, keeping its x and z.
		targetposition = new Vector3 (transform.localPosition.x, hiddenheight, transform.localPosition.z);
		transform.localPosition = targetposition;
	}
    // Update is called once per frame
    void Update()
	{

        // ts also holds this object's own transform, so the last active entry's tag wins.
        foreach (Transform child in ts)
        {
            //================找到当前显示手的标签=============
            if (child.gameObject.activeSelf)
            {
                activehand = child.gameObject.tag;
            }
        }
        // Up-time rises from the default 0.5 s to 1 s once score exceeds 6, and this class never
        // lowers it again.
        if (playerscrt.score>6)
        {
            disapperduration = 1f;
        }
        pos = transform.localPosition;
		//计时器，每帧减少
        disappertimmer -= Time.deltaTime;
        //未打中地鼠，计时器归0后，地鼠从洞中下.
        if (disappertimmer <= 0)
        {
            // Hide repeats every frame while the timer stays at or below zero, until Rise resets
            // it.
            Hide();
        }
        //地鼠从目前的位置，运动到目标位置，speed是速度，Time.deltaTime下一帧与这一帧的间隔时间.
        transform.localPosition = Vector3.Lerp(transform.localPosition, targetposition, Time.deltaTime * speed);
    }
	
	
    /// <summary>
    /// 设置随机颜色.
    /// </summary>
    public void SetRandomHand() {

        //Getting a random number
        int randomhandIndex = Random.Range(0, transform.childCount);

        //Getting the random hand
        randomHand = transform.GetChild(randomhandIndex).gameObject;

        //Setting the random hand to enabled 
        randomHand.SetActive(true);
    }
	
	
    /// <summary>
    /// Rise.地鼠上升
    /// </summary>
    public void Rise()
	{
        targetposition = new Vector3(transform.localPosition.x, visibileheight, transform.localPosition.z);
        Enablecoli();
        // Rise restarts the countdown, so the hand stays up disapperduration seconds.
        disappertimmer = disapperduration;
	}

	 /// <summary>
    /// Hide.地鼠下降
    /// </summary>
    public void Hide()
	{
        disablecoli();
        targetposition = new Vector3(transform.localPosition.x, hiddenheight, transform.localPosition.z);
		// randomHand stays null until SetRandomHand first runs.
		if (randomHand != null) {
			randomHand.SetActive(false);
		}
       
        if (pos.y<0.13)
        {
            SetRandomHand();
        }
    }

	/// <summary>
    /// Enablecoli.
    /// </summary>
    private void Enablecoli()
    {
        
        foreach (var col in boxcols)
        {
            col.enabled = true;
        }
    }
	
	    /// <summary>
    /// disablecoli.
    /// </summary>
    private void disablecoli()
    {
       
        foreach (var col in boxcols)
        {
            col.enabled = false;
        }
    }
    /// <summary>
    /// 被拍扁调用的方法.
    /// </summary>
    public void Onhit()
    {
        // A hit lowers the hand the same way a timeout does.
        Hide();
    }
	
}
