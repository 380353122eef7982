/*
 * Makes a sprite act as a pressable button seen through a HUD camera. Start can rescale and
 * reposition it for the screen's aspect ratio, then records the resulting scale as its rest size.
 * Update raycasts each touch on Android, or the left mouse button elsewhere, against the button's
 * own collider: a press shrinks it with iTween and swaps to texture2, and a release over the same
 * collider restores it and raises TouchDown_Click_Event with this object. SetActive gates all
 * input handling, while SetDisable only suppresses the visual feedback.
 */
using UnityEngine;

public class DialogButton : MonoBehaviour {
	public Sprite texture1;
	public Sprite texture2;
	/// <summary>
	/// True from a press on this button until its release, so only the release undoes the pressed
	/// look.
	/// </summary>
	bool isTouchDown;
	public bool hasTexture;
	bool disabled;
	SpriteRenderer render;	
	public Camera cam;
	/// <summary>
	/// Collider transform captured at press; the release fires the click only if it still matches
	/// the hit, so dragging off and releasing cancels.
	/// </summary>
	private Transform selected;
	private float px,py;
	public int Tagging;
	
	public bool maintainAspectRation = false;
	private bool isActive = true;
	public float offsetX = 0.5f;
	public float offsetY= 0.5f;
	public bool MultiresPosition = true;
	public bool MultiresScale = true;
	public int DefaultScreenHeight = 640;
	public int DefaultScreenWidth = 960;
	public event System.Action<GameObject> TouchDown_Click_Event;
 
	void Start () {
		if (cam == null)
		{
			// Falls back to the object tagged HUDCamera, which must exist when no camera is
			// assigned.
			cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();	
		}
		if (MultiresScale && MultiresPosition) 
		{					
			makeMultiresolution(true,true);	
		} 
		else if (MultiresPosition) 
		{				
			makeMultiresolution(false,true);
		} 
		else if(MultiresScale)
		{
			makeMultiresolution(true,false);
		}
		
		// Read after makeMultiresolution, so the pressed size px - offsetX is based on the
		// adjusted scale: with px 1 and offsetX 0.5 a press shrinks x to 0.5.
		px = transform.localScale.x;
		py = transform.localScale.y;
	render = gameObject.GetComponent<SpriteRenderer>();
	}

	public void SetActive(bool s)
	{
		isActive = s;
	}
	
	public bool GetActive()
	{
		return isActive;
	}

	public void SetDisable(bool s)
	{
		disabled = s;
	}
	public bool isDisabled()
	{
		return disabled;
	}
	
	public void Normal()
	{
		if(hasTexture)
		{
			render.sprite = texture1;
		}
	}
	
	public void Selected()
	{
		if (hasTexture)
		{
			render.sprite = texture2;
		}
	}
	
	void Update () {
		if (isActive)
		{
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			Vector2 pos = new Vector2(Input.mousePosition.x,Screen.height-Input.mousePosition.y);
			// On Android every active touch is checked each frame; elsewhere only mouse button 0.
			if (Application.platform == RuntimePlatform.Android)
			{
			for (int i=0;i<Input.touchCount;i++)
			{
				Touch touch = Input.GetTouch(i);
				ray = cam.ScreenPointToRay(touch.position);
				// We assign "selected" in the TouchPhase.Began event so we can know later what we are dragging
				if (touch.phase == TouchPhase.Began && Physics.Raycast(ray, out hit, 100f) && hit.collider.transform == transform)		    
				{
						selected = transform;
						isTouchDown  = true;
						if(!disabled)
						{
							if (hasTexture)
							{
								render.sprite = texture2;
							}
							iTween.ScaleTo(gameObject,iTween.Hash("x",px-offsetX,"y",py-offsetY,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
						}
					
				}
				// While the finger stays over the same collider, the pressed sprite and shrink are
				// reapplied.
				if (touch.phase == TouchPhase.Moved && selected && !disabled)
				{							
					if (Physics.Raycast(ray, out hit, 100f) && selected == hit.collider.transform) 
					{
						if(isTouchDown)
						{
							if (hasTexture)
							{
								render.sprite = texture2;
							}
							iTween.ScaleTo(gameObject,iTween.Hash("x",px-offsetX,"y",py-offsetY,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
						}
						else
						{
							iTween.ScaleTo(gameObject,iTween.Hash("x",px,"y",py,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
						}
					}
				}				
				else if (touch.phase == TouchPhase.Ended && selected)
				{
					if(isTouchDown)
					{
						isTouchDown = false;
						if(!disabled)
						{
							iTween.ScaleTo(gameObject,iTween.Hash("x",px,"y",py,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
							if(hasTexture)
							{
								render.sprite = texture1;
							}
						}
					}
					// The click fires even when disabled, since disabled is not checked here; it
					// needs a subscriber and a release over the pressed collider.
					if(Physics.Raycast(ray, out hit, 100f) && TouchDown_Click_Event != null && selected == hit.collider.transform)
					{
						TouchDown_Click_Event(transform.gameObject);
					}
					selected = null;
				}
			}
			}
			else
			{
			if (Input.GetMouseButtonDown(0)  && Physics.Raycast(ray, out hit, 100f) && hit.collider.transform == transform)		    
				{
						selected = transform;
						isTouchDown  = true;
						if(!disabled)
						{
							if (hasTexture)
							{
								render.sprite = texture2;
							}
							iTween.ScaleTo(gameObject,iTween.Hash("x",px-offsetX,"y",py-offsetY,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
						}
					
				}
				// GetMouseButton is also true on the press frame, so this runs right after the
				// press block; the release frame falls to the else branch.
				if (Input.GetMouseButton(0)  && selected && !disabled)
				{						
					if (Physics.Raycast(ray, out hit, 100f) && selected == hit.collider.transform) 
					{
						if(isTouchDown)
						{
							if (hasTexture)
							{
								render.sprite = texture2;
							}
							iTween.ScaleTo(gameObject,iTween.Hash("x",px-offsetX,"y",py-offsetY,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
						}
						else
						{
							iTween.ScaleTo(gameObject,iTween.Hash("x",px,"y",py,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
						}
					}
				}				
				else if (Input.GetMouseButtonUp(0) && selected)
				{
					if(isTouchDown)
					{
						isTouchDown = false;
						if(!disabled)
						{
							iTween.ScaleTo(gameObject,iTween.Hash("x",px,"y",py,"time",0.4f,"easetype",iTween.EaseType.easeOutElastic));
							if(hasTexture)
							{
								render.sprite = texture1;
							}
						}
					}
					if(Physics.Raycast(ray, out hit, 100f) && TouchDown_Click_Event != null && selected == hit.collider.transform)
					{
						TouchDown_Click_Event(transform.gameObject);
					}
					selected = null;
				}
			}
		}
		}
		
	/// <summary>
	/// Builds a GUI-space rect centred on the transform's screen point, flipping y because GUI
	/// coordinates start at the top.
	/// </summary>
	private Rect createRect()
	{		
		return new Rect(cam.WorldToScreenPoint(transform.position).x-Utils.getX(render.sprite.rect.width)/2, Screen.height-cam.WorldToScreenPoint(transform.position).y-Utils.getY(render.sprite.rect.height)/2,Utils.getX(render.sprite.textureRect.width),Utils.getY(render.sprite.textureRect.height));
	}
	
	/// <summary>
	/// The parameters shadow the fields of the same names. Width scales by (DefaultScreenHeight /
	/// DefaultScreenWidth) * (w / h): at 1280x720 with defaults 960x640 that is 0.667 * 1.778,
	/// about 1.185, so an x scale of 1 becomes about 1.185; maintainAspectRation applies the same
	/// factor to y.
	/// </summary>
	public void makeMultiresolution (bool MultiresScale, bool MultiresPosition)
		{
		float w = Screen.width;
		float h = Screen.height;
		float ox = transform.localScale.x;
		float oy = transform.localScale.y;
		float raspect = ox*((float)DefaultScreenHeight/(float)DefaultScreenWidth)*(w/h);
		float aspectx = ((oy * ((float)DefaultScreenWidth / (float)DefaultScreenHeight))*(w/h));
		float aspect = (oy*((float)DefaultScreenHeight/(float)DefaultScreenWidth)*(w/h));
		float aspecty = (oy*((float)DefaultScreenWidth/(float)DefaultScreenHeight)*(h/w));
		float rspecty = (oy*((float)DefaultScreenHeight/(float)DefaultScreenWidth)*(h/w));
		if (MultiresScale)
		{
			if(!maintainAspectRation)
			
			{
				transform.localScale = new Vector3(raspect, transform.localScale.y, transform.localScale.z);
			}
			else 
			{
				transform.localScale = new Vector3(raspect, aspect, transform.localScale.z);		
			}

		}
		if (MultiresPosition) 
		{
			// Local x is stretched by the same factor, about 1.185 at 1280x720, keeping the button
			// at a matching share of the wider screen.
			float newX=((transform.localPosition.x*((float)DefaultScreenHeight/(float)DefaultScreenWidth))) * (w/h);
			transform.localPosition = new Vector3(newX, transform.localPosition.y, transform.localPosition.z);
		}
	}
}
