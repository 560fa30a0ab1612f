/*
 * Pages the main camera between evenly spaced positions using arrow keys or mouse drags, and
 * reports each page change through _PagingCallBack. Awake records the camera's start position, and
 * Init creates the mask objects and sizes the bounds to span all pages. While the left button is
 * held the camera follows the drag directly. On release, the drag length or the last frame's speed
 * decides whether to page forward or back. PageNext and PagePrevious clamp the page number and set
 * a target that moveTowardsTargetPosition eases the camera toward each frame until it is within
 * mfMinDiffPos.
 */
using UnityEngine;
using System.Collections.Generic;	//	for List<T>

/// <summary>
/// A prefab and the world position where Init instantiates it; the prefab's own rotation is kept.
/// </summary>
[System.Serializable]
public class Maskdata {
	public GameObject  _MaskPrefab;
	public Vector3     _MaskRelativePosition;

};

public class CPageView : MonoBehaviour 
{
  	public  delegate void PagingCallBack(int pPageNumber);
	public  PagingCallBack	 _PagingCallBack;


	public	Transform        _CameraTransform;		//	Camera Transform

	public	Rect			 _Bounds = new Rect( 0f, 0f, 0f, 0f );
	
	public	eScrollType		 _ScrollType = eScrollType.ScorllVertical;
	public	float			 _Sensitivity = 0.02f;
	public	float			 _ScrollSpeed = 5.0f;
	public	int				 _NumPages = 1;
	public	float			 _PageSize = 5f;
	public	Maskdata[]		 _MaskData;
	public	bool			 _InvertContol;
	

	protected	List<GameObject> _MaskArray 	= new List<GameObject>();


	/// <summary>
	/// Scorll_Settled means the camera has reached its target; any other state lets
	/// moveTowardsTargetPosition keep moving it.
	/// </summary>
	protected	eScrollState meState			= eScrollState.Scorll_Settled;
	/// <summary>
	/// Pages are numbered from 1 to _NumPages.
	/// </summary>
	protected	int			 mCurPageNumber 	= 1;
	protected	float		 mfMinDiffPos 		=	0.05f;
	protected	Vector3		 mvGameObjectInitialPosition;
	protected	Vector3		 mvCameraStartPosition;
	protected	Vector3		 mvClickBasePosition;
	protected	Vector3		 mvClickMovePosition;
	protected	Vector3		 mvTargetPosition;
	protected	bool		 mbMouseActive = false;
    protected   bool         mbInputDisabled = false;

	protected Vector3	 tvPositionDiff			= new Vector3( 0f, 0f, 0f );
	protected Vector3	 tvClickMovePosition	= new Vector3( 0f, 0f, 0f );
	protected Vector3	 tvClickBasePosition	= new Vector3( 0f, 0f, 0f );
	/// <summary>
	/// tvClickDisplacement is the total drag since the press, in pixels along the scroll axis;
	/// tfDisplacementDiff is how much that drag changed over the last held frame, and on release it
	/// is used as a flick speed.
	/// </summary>
	public Vector3		 tvClickDisplacement	= new Vector3( 0f, 0f, 0f );
	public float		 tfDisplacementDiff	= 0;

    public  ScreenManager       _ScreenMag;
	
	void Awake() 
	{
		// mvCameraStartPosition is captured only here; OnEnable moves the camera back to it, so
		// each enable starts again on page 1.
		_CameraTransform 				= Camera.main.transform;
		mvGameObjectInitialPosition 	= _CameraTransform.position;
		mvCameraStartPosition 			= mvGameObjectInitialPosition;
        Init();

	}
	
	void OnEnable () 
	{
        if(_CameraTransform != null)
        {
			mbMouseActive 	= false;
            meState         = eScrollState.Scorll_Selected;
            // The reset page is reported to the callback so that any indicator matches.
            mCurPageNumber  = 1;
            _CameraTransform.position       = mvCameraStartPosition;
            if (_PagingCallBack != null)
            {
                _PagingCallBack(mCurPageNumber);
            }
		    SetPageTargetPosition();
        }
	}


	public	void Init()
	{
		for (int i = 0; i < _MaskData.Length; ++i)
		{
			Maskdata tmpMask 	= _MaskData[ i ];

			GameObject lMaskObj = Instantiate(tmpMask._MaskPrefab,tmpMask._MaskRelativePosition,tmpMask._MaskPrefab.transform.rotation) as GameObject;
            _MaskArray.Add(lMaskObj);
		}
		
		if( _NumPages < 1 ) _NumPages = 1;
		mCurPageNumber 		= 1;
		// The width is the total travel from the first page to the last: 4 pages of size 5 give
		// 15. The height is set to 0.
		_Bounds 			= new Rect ( _Bounds.x, _Bounds.y, ( _NumPages - 1 ) * _PageSize, 0f );
	}

    
    void Update() 
	{
        if (_CameraTransform == null)
        {
            return;
        }
		
		// While the current GUI object's name contains any of these three strings, keyboard input,
		// mouse input and easing are all skipped, so the camera stays where it is.
		if(
			!_ScreenMag.mcurGUIItemsManager.gameObject.name.Contains("GUIUnlockPerLevel") && 
			!_ScreenMag.mcurGUIItemsManager.gameObject.name.Contains("GuiAreusure") &&
			!_ScreenMag.mcurGUIItemsManager.gameObject.name.Contains("GuiStore")
		  )
		{
			// Arrow keys take precedence; the mouse is only read on frames without one of these
			// key presses.
			if (Input.GetKeyDown(KeyCode.RightArrow))
			{
				PageNext ();
				
			}
			else if(Input.GetKeyDown(KeyCode.LeftArrow))
			{
				PagePrevious ();
				
			}
			else
			{
				HandleMouseInput();
			}
			
			moveTowardsTargetPosition();
		}
	}
	
	void HandleMouseInput()
	{
		if (Input.GetMouseButtonDown(0) && (!mbInputDisabled))
		{	
		
			// The base position keeps only the scroll axis, so the drag displacement is
			// one-dimensional.
			if (!mbMouseActive)
			{
				mbMouseActive 		

                    = true;
							
				tvClickDisplacement = Vector3.zero;
				tfDisplacementDiff	= 0;
				
				tvClickBasePosition = Input.mousePosition;
				tvClickMovePosition = tvClickBasePosition;
				if (_ScrollType == eScrollType.ScorllVertical)
				{
					tvClickBasePosition.x = 0f;
				}
				else if ( _ScrollType == eScrollType.ScorllHorizontal)
				{
					tvClickBasePosition.y = 0f;
				}				
				
				meState				= eScrollState.Scorll_Selected;
				tvClickBasePosition.z 	= 0;
				// The camera position at the press is the origin that drag offsets are added to.
				mvGameObjectInitialPosition = _CameraTransform.position;
			}	
		}
		else if (Input.GetMouseButtonUp(0) && mbMouseActive)
		{
			// If neither threshold below is met, no page call happens. meState was set to Selected
			// on the press, so the camera eases back to its current page.
			mbMouseActive 	= false;
			
			if ( _ScrollType == eScrollType.ScorllHorizontal )
			{
				// On release, page if the last frame's movement beats _Sensitivity times the
				// screen size in pixels, or the camera's drag (pixels times _Sensitivity) passes
				// 0.2*_PageSize world units. At 0.02 on a 1920-pixel-wide screen, 38.4 px in one
				// frame counts as a flick.
				if ( (tfDisplacementDiff > (_Sensitivity*Screen.width))||
				    (tvClickDisplacement.x*_Sensitivity > (0.2f*_PageSize)) )
				{
					PageNext();
				}
				else if ( (tfDisplacementDiff < (-1f*_Sensitivity*Screen.width))||
				         (tvClickDisplacement.x*_Sensitivity < (-0.2f*_PageSize)))
				{
					PagePrevious();
				}
			}
			else if ( _ScrollType == eScrollType.ScorllVertical )
			{
				// Same rule on the y axis, scaled by screen height.
				if ( (tfDisplacementDiff > (_Sensitivity*Screen.height))||
				    (tvClickDisplacement.y*_Sensitivity > (0.2f*_PageSize)) )
				{
					PageNext();
				}
				else if ( (tfDisplacementDiff < (-1f*_Sensitivity*Screen.height))||
				    	(tvClickDisplacement.y*_Sensitivity < (-0.2f*_PageSize)) )
				{
					PagePrevious();
				}
			}
		}
		else if (Input.GetMouseButton(0) && mbMouseActive )
		{
			int		 liInvert = 1;
			if( _InvertContol )		{	liInvert	= -1;		}
			tvClickMovePosition	= Input.mousePosition;
			if (_ScrollType == eScrollType.ScorllVertical)
			{
				tvClickMovePosition.x = 0f;
			}
			else if ( _ScrollType == eScrollType.ScorllHorizontal)
			{
				tvClickMovePosition.y = 0f;
			}
			tvClickMovePosition.z = tvClickBasePosition.z;
			
			Vector3 	lvDisplacement	= tvClickBasePosition - tvClickMovePosition;
			
			// The camera follows the drag by (base - current) pixels times _Sensitivity, negated
			// when _InvertContol is set: a 100-pixel drag at 0.02 moves it 2 units. The inversion
			// does not affect the displacement used for the release decision.
			_CameraTransform.position = mvGameObjectInitialPosition 
				+ ( ( liInvert * _Sensitivity ) * (tvClickBasePosition - tvClickMovePosition ) ) ;
			
			if( _ScrollType == eScrollType.ScorllHorizontal )
			{	
				// The per-frame change is positive while the pointer moves toward smaller screen
				// coordinates, which leads to PageNext on release.
				tfDisplacementDiff 		= lvDisplacement.x - tvClickDisplacement.x ;		
			}
			else if( _ScrollType == eScrollType.ScorllVertical )
			{
				tfDisplacementDiff 		= lvDisplacement.y - tvClickDisplacement.y ;		
			}

			tvClickDisplacement 	= lvDisplacement;				
		}
		

		
		
	}
	
	void moveTowardsTargetPosition()
	{
		if( ( meState != eScrollState.Scorll_Settled ) && (!mbMouseActive) )
		{
			Vector3 tvPosition 	= _CameraTransform.position;
			// z is left out, so only x and y are eased.
			tvPositionDiff.Set (  mvTargetPosition.x - tvPosition.x,mvTargetPosition.y - tvPosition.y,0 );
			
			if( tvPositionDiff.magnitude > mfMinDiffPos )
			{
				
				// Each frame the camera covers deltaTime*_ScrollSpeed of the remaining gap, about
				// 0.083 at 60 fps and speed 5, so it slows as it nears the target.
				_CameraTransform.Translate( tvPositionDiff * Time.deltaTime * _ScrollSpeed );
			}
			else
			{
				meState = eScrollState.Scorll_Settled;
			}
		}
	}
	
	void PageNext()
	{
		if(mCurPageNumber < _NumPages)
		{
			mCurPageNumber++;

		}		
		// The callback fires and a target is set even when the page is already at its limit, so an
		// overshoot eases back to the current page.
		if ( _PagingCallBack != null)
		{
		    _PagingCallBack(mCurPageNumber);
		}
		
		SetPageTargetPosition();
	}
	
	void PagePrevious()
	{
		if( mCurPageNumber 	> 1 )
		{
			mCurPageNumber--;
		}
		if ( _PagingCallBack != null)
		{
		    _PagingCallBack(mCurPageNumber);
		}
		
		SetPageTargetPosition();
	}
	
	void SetPageTargetPosition()
	{
		if ( _ScrollType == eScrollType.ScorllHorizontal )
		{
			// The target for page n is the bounds origin plus (n-1)*_PageSize on the scroll axis:
			// page 3 with size 5 and _Bounds.x 0 targets x=10. z comes from the camera position at
			// the last press or at Awake.
			mvTargetPosition = new Vector3( _Bounds.x + ( _PageSize * ( mCurPageNumber - 1 ) ), _Bounds.y,mvGameObjectInitialPosition.z );
		}
		else if ( _ScrollType == eScrollType.ScorllVertical )
		{
			mvTargetPosition = new Vector3( _Bounds.x,
			                               _Bounds.y + ( _PageSize * ( mCurPageNumber - 1 ) ), mvGameObjectInitialPosition.z );
		}
		
		meState = eScrollState.Scorll_Selected;

	}
	
    void OnDestroy () 
	{		
	}
}
