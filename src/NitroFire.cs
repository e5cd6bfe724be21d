/*
 * Animates a nitro flame. Each frame, while time scale is at least 0.5, it steps the texture
 * offset through a 2×2 grid, turns the flame to face the camera and, after alphaTime seconds,
 * fades its tint alpha. SetCurrentActiveNitros picks normal or super colors for this flame, for
 * fire2 and for flashFire. OnEnable restores full alpha and restarts the timer.
 */
using UnityEngine;

public class NitroFire : MonoBehaviour
{
    private const string COLOR_NAME = "_TintColor";
    
    static Color32 color_normal = new Color32(59, 48, 48, 128);
    static Color32 color_super = new Color32(166, 228, 34, 128);
    public static Color32 color_super_fire1 = new Color32(61, 86, 0, 69);
    public static Color32 color_normal_fire1 = new Color32(42, 65, 39, 69);

    public static Color32 color_super_fire2 = new Color32(166, 228, 34, 128);
    public static Color32 color_normal_fire2 = new Color32(128, 128, 128, 128);

    public static Color32 color_super_ai = new Color32(255, 48, 0, 77);
     
    public FlashFire flashFire;
    public GameObject fire2;

    public float alphaTime = 4.0f;
    public float timeFactor = 1.0f;

    private Material material,materialFire2;
    [HideInInspector]
    public Transform cameraTransform, fireTransform, parentTransform;

    Color orgColor;
    float orgAlpha;
    float currentTime;

    int colorId;
    void Awake()
    {
        colorId = Shader.PropertyToID(COLOR_NAME);

        material = gameObject.renderer.material;

        // The camera is fetched once in Awake, so the flame keeps facing the camera that was
        // current at that moment.
        cameraTransform = RaceGhostManager.envCameraManager.GetCurrentCamera().transform;
        fireTransform = transform;
        parentTransform = fireTransform.parent;
        // The starting tint and alpha are kept so OnEnable can restore them after a fade.
        orgColor = material.GetColor(colorId);
        orgAlpha = orgColor.a;

        materialFire2 = fire2.renderer.material;
    }

    void OnEnable()
    {
        currentTime = 0.0f;
        orgColor.a = orgAlpha;
        material.SetColor(colorId, orgColor);
    }

    Color NitroColor
    {
        get
        {
            return orgColor;
        }
        set
        {
            orgColor = value;
            material.SetColor(COLOR_NAME, orgColor);
        }
    }

    public void SetCurrentActiveNitros(int activeNitros,bool isAi)
    {
        // Two or more active nitros use the super colors, with a separate main color for AI. The
        // timer resets, so the fade starts over.
        if (activeNitros >= 2)
        {
            NitroColor = isAi ? color_super_ai : color_super;
            materialFire2.SetColor(COLOR_NAME, color_super_fire2);
            flashFire.SetColor(color_super_fire1);
        }
        else
        {
            NitroColor = color_normal;
            materialFire2.SetColor(COLOR_NAME, color_normal_fire2);
            flashFire.SetColor(color_normal_fire1);
        }
        currentTime = 0.0f;
    }

    void Update()
    {
        if (Time.timeScale >= 0.5f) 
        {
            currentTime += Time.deltaTime;

            Vector2 offset = material.mainTextureOffset;
            // Advances one cell per Update. x goes 0, 0.5 and then wraps to 0 while y steps by
            // 0.5, so the offset covers four cells before y wraps.
            offset.x += 0.5f;
            if (offset.x >= 1.0f)
            {
                offset.x = 0.0f;
                offset.y += 0.5f;
                if (offset.y >= 1.0f)
                {
                    offset.y = 0.0f;
                }
            }
            material.mainTextureOffset = offset;

            if (cameraTransform != null)
            {
                Vector3 v3 = parentTransform.InverseTransformPoint(cameraTransform.position);
                // The flame rolls around its local z axis to face the camera as seen in the parent's
                // space.
                float angle = Mathf.Atan2(v3.x, v3.y) * Mathf.Rad2Deg;
                v3 = fireTransform.localEulerAngles;
                v3.z = -angle;
                fireTransform.localEulerAngles = v3;
            }

            if (currentTime > alphaTime)
            {
                // Alpha falls linearly. With alphaTime 4 and timeFactor 1, alpha is half the
                // original at 4.5 s and zero at 5 s.
                orgColor.a = (1.0f - (currentTime - alphaTime) * timeFactor) * orgAlpha;
                material.SetColor(colorId, orgColor);
            }
        }
    }
}
