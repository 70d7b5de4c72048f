/*
 * Scene-wide object kept across scene loads. Awake publishes it through Instance, computes the
 * UI-space screen size from the device aspect ratio, and fills in the camera and effect roots when
 * the scene leaves them unset.
 */
using UnityEngine;

/// <summary>
/// 全局场景对象：持有游戏主相机、特效挂点，并记录按 1334x750 适配后的界面尺寸
/// </summary>
public class GlobalScripts : MonoBehaviour
{
    public static GlobalScripts Instance;

    /// <summary>
    /// 界面坐标下的屏幕宽高：比 16:9 窄的屏幕宽固定 1334，高按比例放大；更宽的屏幕高固定 750
    /// </summary>
    public static float ScreenWidth = 1334f;
    public static float ScreenHeight = 750f;

    public GameCamera mGameCamera;
    public Transform mEffectRoot;       //场景特效挂点
    public Transform mUIEffectRoot;     //界面特效挂点

    void Awake()
    {
        // A later Awake of another instance replaces this reference.
        Instance = this;
        DontDestroyOnLoad(gameObject);

        float aspect = (float)Screen.width / (float)Screen.height;
        // 1334/750 is about 1.779; a 4:3 screen (1.333) gets 1334 x 1000.5, while a 2436x1125
        // screen (about 2.165) gets about 1624 x 750.
        if (aspect < 1334f / 750f)
        {
            ScreenWidth = 1334f;
            ScreenHeight = 1334f / aspect;
        }
        else
        {
            ScreenHeight = 750f;
            ScreenWidth = 750f * aspect;
        }

        if (mGameCamera == null)
        {
            // Only children are searched, so the GameCamera must sit under this object when the
            // field is left empty.
            mGameCamera = GetComponentInChildren<GameCamera>();
        }
        if (mEffectRoot == null)
        {
            mEffectRoot = new GameObject("EffectRoot").transform;
            mEffectRoot.parent = transform;
        }
        if (mUIEffectRoot == null)
        {
            mUIEffectRoot = new GameObject("UIEffectRoot").transform;
            mUIEffectRoot.parent = transform;
        }
    }

    /// <summary>
    /// 屏幕高宽比，4:3 的平板为 0.75
    /// </summary>
    public static float GetScreenScale()
    {
        return (float)Screen.height / (float)Screen.width;
    }

    /// <summary>
    /// 前置特效（SpecialEffect 层）由主相机的前置相机绘制
    /// </summary>
    public void InitFrontEffectCamera()
    {
        mGameCamera.ShowFrontCamera();
    }
}
