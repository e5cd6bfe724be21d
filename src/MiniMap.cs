/*
 * Draws a race minimap. Setup shows the track texture at its own size, derives a scale and an
 * origin from the resource's offsets, and creates one indicator per starting car from the AI or
 * hero prefab, parented to this widget. Each Update projects every car's world x and z onto the
 * map and moves its indicator. ResetMapIndicator reattaches the stored indicators to the cars.
 */
using UnityEngine;

public class MiniMap : AbstractWidget
{
    public GameObject aiObjectPrefab;
    public GameObject heroObjectPrefab;

    private RaceManager raceMgr;

    private Transform mapTransform;
    private Texture mapTexture;
    private float texScale;
    private Vector3 centerPosition;
    private GameObject[] mapIndicator;
    private int playerCount;

	private const int BORDER_PIXELS = 10;

    public void OnKickout(int num)
    {
    }

    public void Reset()
    {
    }

    public void ResetMapIndicator()
    {
        for (int i = 0; i < playerCount; i++)
        {
            raceMgr.cars[i].mapIndicator = mapIndicator[i].transform;
        }
    }

    public void Setup(RaceResource res, RaceManager rm)
    {
        raceMgr = rm;

        mapTexture = res.mapTexture;

        mapTransform = transform;

        UITexture mapWidget = GetComponent<UITexture>();
        mapWidget.mainTexture = mapTexture;
        mapWidget.width = mapTexture.width;
        mapWidget.height = mapTexture.height;

        // Pixels per world unit across the map width minus the 10-pixel border; for example, a
        // width of 210 with offsets summing to 100 gives 2.
        texScale = (mapWidget.width - BORDER_PIXELS) / (res.leftOffset + res.rightOffset);
        // The origin is shifted by 5 pixels in world units, so a car at x = -leftOffset maps to 5
        // px. Likewise, on y a car at z = topOffset maps to height - 5 px.
        centerPosition.x = -res.leftOffset - 5 / texScale;
        centerPosition.y = res.topOffset - mapWidget.height / texScale + 5 / texScale;

        playerCount = RaceManager.GetStartPlayerCount();

        GameObject indicator = null;
        mapIndicator = new GameObject[playerCount];

        for (int i = 0; i < playerCount; i++)
        {
            if (rm.cars[i].IsAutoDriver)
            {
                indicator = Instantiate(aiObjectPrefab) as GameObject;
            }
            else
            {
                indicator = Instantiate(heroObjectPrefab) as GameObject;
            }
            
            rm.cars[i].mapIndicator = indicator.transform;

            indicator.transform.parent = mapTransform;
            indicator.transform.localPosition = Vector3.zero;
            indicator.transform.localEulerAngles = Vector3.zero;
            indicator.transform.localScale = Vector3.one;
            mapIndicator[i] = indicator;
        }
    }

    private void Update()
    {
        WMCar[] cars = raceMgr.cars;

        // World z becomes map y, and the result is scaled into pixels relative to centerPosition.
        for (int i = raceMgr.PlayerCount - 1; i >= 0; i--)
        {
            Vector3 carPosition = cars[i].carTransform.position;
            carPosition.y = carPosition.z;
            carPosition.z = 0;
            cars[i].mapIndicator.localPosition = (carPosition - centerPosition) * texScale;
        }
    }

    void OnDestroy()
    {
    }
}
