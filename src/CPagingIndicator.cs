/*
 * Builds a row of page indicators for the CPageView on the same GameObject and tints the current
 * one. Start looks up the page view, and if it exists, Initialize takes over its paging callback,
 * creates one indicator per page centred on _BasePosition and highlights page 1. On each page
 * change, every indicator is set to the inactive color and then the current one to the active
 * color.
 */
using UnityEngine;


public class CPagingIndicator : MonoBehaviour 
{
    public  GameObject    _PageIndicatorPrefab;
    public  Vector3       _BasePosition = new Vector3(0.0f, 0.0f, 0.0f);
    public  Vector3       _PositionDiff = new Vector3(1.0f, 0.0f, 0.0f);      

    public  Color         _ActiveColor = new Color(1.0f,1.0f,1.0f,1.0f);      
    public  Color         _InActiveColor = new Color(1.0f,1.0f,1.0f,0.5f);      
            
	private int			  miNumPage		= 1;

    private GameObject[]  _IndicatorArray;
    private CPageView     _PageView;

    private int           miCurPage = 1;

	// Use this for initialization
	void Start ()
    {
        _PageView   = GetComponent<CPageView>();
        if(_PageView != null)
        {
            Initialize();
        }
	}
	
    void Initialize()
    {
        // Plain assignment replaces any callback already set on the page view.
        _PageView._PagingCallBack = OnPageSelected;
        miNumPage       = _PageView._NumPages;
        _IndicatorArray = new GameObject[ miNumPage ];

        Vector3 tvPos = _BasePosition;
        if(miNumPage > 1)
        {
            // Centres the row: with 4 pages the first indicator sits 1.5 steps of _PositionDiff
            // before the base, so the row spans -1.5 to +1.5 steps.
            tvPos = tvPos - ( ( miNumPage / 2.0f ) - 0.5f ) * _PositionDiff;
        }

        for (int i = 0; i < miNumPage; ++i)
        {
            _IndicatorArray[i] = Instantiate(_PageIndicatorPrefab,_BasePosition, Quaternion.identity) as GameObject;
            _IndicatorArray[i].transform.parent = this.transform;
            _IndicatorArray[i].transform.localPosition = tvPos;
            tvPos = tvPos + _PositionDiff;
        }
        
        OnPageSelected(1);
    }

    void OnPageSelected(int pPageNumber)
    {
        // Stored zero-based; a page number outside 1 to the indicator count leaves every indicator
        // inactive.
        miCurPage       = pPageNumber - 1;

        for (int i = 0; i < _IndicatorArray.Length; i++)
        {
            _IndicatorArray[i].renderer.material.color = _InActiveColor;
        }

        // Inform the correct indicator that it is active.
        if ((miCurPage >= 0) && (miCurPage < _IndicatorArray.Length))
        {
            _IndicatorArray[miCurPage].renderer.material.color = _ActiveColor;
        }
    }

    /// <summary>
    /// Returns the zero-based index, one less than the page number CPageView reports.
    /// </summary>
    public int GetCurrentPage()
    {
        return miCurPage;
    }
    
	// Update is called once per frame
	void Update () 
    {
	
	}
}
