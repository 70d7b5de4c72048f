/*
 * Serves as the base class for UI windows. It shows and hides the window's object, runs open and
 * close hooks and events, and loads icon textures asynchronously through ResourceManager. Each
 * loaded icon name is recorded so releaseTexture can free it later. Closing detaches every open
 * and close subscriber, so listeners last for one open/close cycle and must subscribe again.
 * Windows sort by their panel depth, and the remaining members wrap common widget chores: labels,
 * sprites, toggles, click and press listeners, and scroll view checks.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public abstract class UIWindow : MonoBehaviour, IComparable<UIWindow> {
    [HideInInspector]
    public WindowID ID;
    [HideInInspector]
    public UIPanel Panel;

    protected abstract void OnOpen(params object[] args);

    /// <summary>
    /// Each icon name that loads successfully is appended here, so an icon loaded twice appears
    /// twice and is released twice.
    /// </summary>
    public List<string> textureResourceName = new List<string>();
    public bool IsAllScreenWindow;
    public GameObject[] BackGrounds;

    /// <summary>
    /// These lists hold every delegate ever added through openEvent or closeEvent;
    /// clearEventHandlers walks them to detach all subscribers on close.
    /// </summary>
    List<WindowEvent> openHandlerList = new List<WindowEvent>();
    List<WindowEvent> closeHandlerList = new List<WindowEvent>();

    public WindowLayer windowLayer = WindowLayer.EPop;

    protected UIWindow() {
    }

    /// <summary>
    /// Adding both subscribes and records the handler, while removing only unsubscribes. The stale
    /// list entry is harmless because removing a delegate that is not subscribed does nothing in
    /// C#.
    /// </summary>
    public event WindowEvent openEvent {
        add {
            m_openEvent += value;
            openHandlerList.Add(value);
        }
        remove {
            m_openEvent -= value;
        }
    }
    public event WindowEvent closeEvent {
        add {
            m_closeEvent += value;
            closeHandlerList.Add(value);
        }
        remove {
            m_closeEvent -= value;
        }
    }

    private event WindowEvent m_openEvent;
    private event WindowEvent m_closeEvent;

    public virtual void Init() {

    }

    protected virtual void OnClose() {

    }

    public virtual void WindowUpdate() {

    }

    /// <summary>
    /// This follows activeSelf, so HideWindow also makes it false even though the window was never
    /// closed.
    /// </summary>
    public bool Opened {
        get {
            return gameObject.activeSelf;
        }
    }

    protected virtual void OnOpenSound(UIWindow window) {
    }
    protected virtual void OnCloseSound(UIWindow window) {
    }

    public WindowID getWindowId() {
        return ID;
    }

    /// <summary>
    /// The steps run in order: activate, refresh Panel, play the open sound, call the subclass
    /// OnOpen with args, then notify open subscribers with this window. Panel is set here, so
    /// CompareTo relies on the window having been opened.
    /// </summary>
    public void OpenWindow(params object[] args) {
        if (!gameObject.activeSelf) {
            gameObject.SetActive(true);
        }
        Panel = GetComponent<UIPanel>();
        OnOpenSound(this);
        OnOpen(args);
        if (m_openEvent != null) {
            m_openEvent(this);
        }
    }

    public void CloseWindow()
    {
        if(gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }

        // Delegates are immutable, so temp keeps the full invocation list even after
        // clearEventHandlers strips m_closeEvent. Current close subscribers therefore still fire
        // exactly once and are then gone.
        WindowEvent temp = null;
        temp += m_closeEvent;
        clearEventHandlers();
        OnCloseSound(this);
        OnClose();
        // Listeners run after OnClose, so they see the subclass's cleanup already done.
        if (temp != null)
        {
            temp(this);
        }
            
    }
    //释放窗口贴图
    public void releaseTexture()
    {
        //删除资源
        for (int i = 0; i < textureResourceName.Count;i++ )
        {
            // Each recorded name is released once per entry, and the list is then emptied so a
            // second call does nothing.
            Singleton<ResourceManager>.Instance.ReleaseResource(textureResourceName[i]);
        }
        textureResourceName.Clear();
    }

    /// <summary>
    /// Only a null argument is rejected; any other object closes this window.
    /// </summary>
    public void CloseWindowByObj(GameObject iObj) {
        if(iObj == null) {
            return;
        }
        CloseWindow();
    }

    /// <summary>
    /// 隐藏窗体，与关闭操作不同窗体还在，只是不显示出来
    /// </summary>
    public void HideWindow()
    {
        // Unlike CloseWindow, this skips OnClose, the sounds and the events, and subscribers stay
        // attached.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 显示窗体
    /// </summary>
    public void ActiveWindow()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Every open and close subscriber is detached, including ones added outside this class's own
    /// lifecycle.
    /// </summary>
    void clearEventHandlers() {
        foreach(var openHandler in openHandlerList) {
            m_openEvent -= openHandler;
        }
        foreach(var closeHandler in closeHandlerList) {
            m_closeEvent -= closeHandler;
        }
        openHandlerList.Clear();
        closeHandlerList.Clear();
    }

    #region IComparable 接口
    /// <summary>
    /// Higher depth sorts first. For example, depths 5 and 2 return -1, so the window at depth 5
    /// precedes the one at depth 2 in List.Sort. Both Panel fields must be non-null.
    /// </summary>
    public int CompareTo(UIWindow other) {
        if (this.Panel.depth > other.Panel.depth)
        {
            return -1;
        }
        else if (this.Panel.depth == other.Panel.depth)
        {
            return 0;
        }
        else
        {
            return 1;
        }
    }
    #endregion

    #region button事件


    public void SetSpritePic(string strSpriteName, UISprite iSprite) {
        if (iSprite == null) {
            Debug.LogError("iSprite is null, Please Check");
            return;
        }
        // An empty name or a missing atlas is only logged, and the name is still assigned; only a
        // null sprite aborts.
        if(string.IsNullOrEmpty(strSpriteName)) {
            Debug.LogError("strSpriteName is null,Please Check");
        }
        if(iSprite.atlas == null) {
            Debug.LogError(iSprite.name + " atlas is null");
        }
        iSprite.spriteName = strSpriteName;
    }
    #endregion

    public void SetIcon(UITexture tex, string szIcon)
    {
        if (null == tex)
        {
            Debug.LogWarning("SetIcon error! tex is null!");
            return;
        }

        // The load completes later in LoadIconCallBack, so the target texture and the resource
        // name travel in param.
        IconCallBackData param = new IconCallBackData();
        param.m_tex = tex;
        param.m_szIcon = szIcon;

        Singleton<ResourceManager>.Instance.CreateResource(szIcon, new AssetLoadFinish(LoadIconCallBack), param);
    }

    /// <summary>
    /// The resource is looked up again by name. If it is missing, the texture is cleared; otherwise
    /// it is shown and its name is recorded for releaseTexture.
    /// </summary>
    void LoadIconCallBack(int resid, object param)
    {
        IconCallBackData data = (IconCallBackData)param;
        object resource = Singleton<ResourceManager>.Instance.GetResource(data.m_szIcon);
        if (resource == null)
        {
            //加载失败
            data.m_tex.mainTexture = null;
            return;
        }
        else
        {
            // "as Texture2D" gives null for any other resource type, so the texture ends up empty
            // while the name is still recorded.
            data.m_tex.mainTexture = (Texture)(resource as Texture2D);

            //加入记录
            textureResourceName.Add(data.m_szIcon);

            // The references in param are dropped once the texture is assigned.
            data.m_tex = null;
            data.m_szIcon = null;
            return;
        }
            
    }

    public void SetSkillIcon(UITexture tex, int iSkillId) {
        if (null == tex) {
            Debug.LogWarning("SetSkillIcon error! tex is null!");
            return;
        }
        // An unknown skill id returns without touching tex, so any previous image stays.
        SkillConfig skillData = Singleton<DataManager>.Instance.GetSkillData(iSkillId);
        if(skillData == null) {
            return;
        }

        IconCallBackData param = new IconCallBackData();
        param.m_tex = tex;
        param.m_szIcon = skillData.Icon;

        Singleton<ResourceManager>.Instance.CreateResource(skillData.Icon, new AssetLoadFinish(LoadIconCallBack), param);
    }

    public void SetObjectIcon(UITexture tex, string resName)
    {
        if (null == tex)
        {
            Debug.LogWarning("SetSkillIcon error! tex is null!");
            return;
        }

        IconCallBackData param = new IconCallBackData();
        param.m_tex = tex;
        param.m_szIcon = resName;

        Singleton<ResourceManager>.Instance.CreateResource(resName, new AssetLoadFinish(LoadIconCallBack), param);
    }

    public void SetLabelColor(UILabel iLabel, Color iColor) {
        if (iLabel == null) {
            return;
        }
        iLabel.color = iColor;
    }

    public void SetLabelColor(UILabel iLabel, string strColor) {
        if (iLabel == null) {
            return;
        }
        StringBuilder iBuilder = new StringBuilder();
        // This wraps the existing text in NGUI colour markup, so "ff0000" and "Hi" become
        // "[ff0000]Hi[-]". Calling it again nests a further pair of tags.
        iBuilder.Append("[" + strColor + "]");
        iBuilder.Append(iLabel.text);
        iBuilder.Append("[-]");
        iLabel.text = iBuilder.ToString();
    }

    public void SetLabelText(UILabel iLabel, string strContent) {
        if (iLabel == null) {
            Debug.LogWarning("    Label is null");
            return;
        }
        iLabel.text = strContent;
    }

    protected void SetObjectText(UILabel iLabel, string strContent) {
        if (null == iLabel) {
            Debug.LogWarning("    Label is null");
            return;
        }
        iLabel.text = strContent;
    }

    #region 按钮操作
    public void SetBtnNormalText(UIButton iButton, string strText) {
        if (iButton == null) {
            Debug.LogWarning("iButton is null");
            return;
        }
        if (string.IsNullOrEmpty(strText)) {
            Debug.LogWarning("strText is null");
            return;
        }
        // Only a child named "Label" is used. If that child or its UILabel is missing, the method
        // returns silently.
        Transform iLabelTransform = iButton.gameObject.transform.FindChild("Label");
        if (iLabelTransform != null) {
            UILabel iLabel = iLabelTransform.gameObject.GetComponent<UILabel>();
            if (iLabel == null) {
                return;
            }
            iLabel.text = strText;
        }
    }

    /// <summary>
    /// 添加长按事件
    /// </summary>
    /// <param name="iObj">需要添加的对象</param>
    /// <param name="iPressFunc">回调方法</param>
    public void AddPressEvent(GameObject iObj, UIEventListener.BoolDelegate iPressFunc) {
        if(iObj == null) {
            return;
        }
        UIEventListener iListener = UIEventListener.Get(iObj);
        if (iListener == null) {
            return;
        }
        // Assignment replaces any earlier press handler instead of adding to it.
        iListener.onPress = iPressFunc;
    }

    /// <summary>
    /// 添加长按事件
    /// </summary>
    /// <param name="iObj">需要添加的对象</param>
    /// <param name="param">传入的参数</param>
    /// <param name="iPressFunc">回调方法</param>
    public void AddPressEventEx(GameObject iObj, object param, UIEventListener.BoolDelegate iPressFunc) {
        if (iObj == null) {
            return;
        }
        // This overload passes param along with the object, presumably for the handler's use.
        UIEventListener iListener = UIEventListener.Get(iObj, param);
        if (iListener == null) {
            return;
        }
        iListener.onPress = iPressFunc;
    }

    /// <summary>
    /// 删除长按事件
    /// </summary>
    /// <param name="iObj">需要删除的对象</param>
    public void RemovePressEvent(GameObject iObj) {
        if (iObj == null) {
            return;
        }
        UIEventListener iListener = UIEventListener.Get(iObj);
        if (iListener == null) {
            return;
        }
        iListener.onPress = null;
    }
    /// <summary>
    /// 给按钮添加点击事件
    /// </summary>
    /// <param name="iObj"></param>
    /// <param name="iClickFunc"></param>
    public void AddClickEvent(GameObject iObj, UIEventListener.VoidDelegate iClickFunc) {
        if(iObj == null) {
            return;
        }
        UIEventListener iListener = UIEventListener.Get(iObj);
        if (iListener == null) {
            return;
        }
        iListener.onClick = iClickFunc;
    }

    /// <summary>
    /// 删除点击事件
    /// </summary>
    /// <param name="iObj">需要删除的对象</param>
    public void RemoveClickEvent(GameObject iObj) {
        if (iObj == null) {
            return;
        }
        // GetComponent is used rather than UIEventListener.Get, so no listener is looked up or
        // added when none exists. Both the plain and Ex click handlers are cleared.
        UIEventListener iListener = iObj.GetComponent<UIEventListener>();
        if (iListener == null) {
            return;
        }
        iListener.onClick = null;
        iListener.onClickEx = null;
    }

    public void AddClickEventEx(GameObject iObj, object param, UIEventListener.VoidDelegateEx iClickExFunc) {
        if (iObj == null) {
            return;
        }
        UIEventListener iListener = UIEventListener.Get(iObj, param);
        if (iListener == null) {
            return;
        }
        // Only onClickEx is set, and any existing onClick handler is left in place.
        iListener.onClickEx = iClickExFunc;
    }
    /// <summary>
    /// 设置tglabel字符
    /// </summary>
    /// <param name="iToggle"></param>
    /// <param name="strContent"></param>
    public void SetToggleNormalText(UIToggle iToggle, string strContent) {
        if (iToggle == null) {
            Debug.LogError("iToggle is null");
            return;
        }
        if (string.IsNullOrEmpty(strContent)) {
            Debug.LogError("strContent is null");
            return;
        }
        // The lookup mirrors SetBtnNormalText. Empty content is rejected with an error before the
        // "Label" child is searched for.
        Transform iLabelTransform = iToggle.gameObject.transform.FindChild("Label");
        if (iLabelTransform != null) {
            UILabel iLabel = iLabelTransform.gameObject.GetComponent<UILabel>();
            if (iLabel == null) {
                return;
            }
            iLabel.text = strContent;
        }
    }
    #endregion

    /// <summary>
    /// 判断滚动条是否可以移动
    /// </summary>
    /// <param name="aScrollView">滚动条</param>
    public bool IsScrollViewCanMove(UIScrollView aScrollView) {
        if (null == aScrollView) {
            return false;
        }
        // When drag is not disabled for content that fits, the view always counts as movable.
        if (!aScrollView.disableDragIfFits) {
            return true;
        }
        UIPanel aPanel = aScrollView.gameObject.GetComponent<UIPanel>();
        Vector4 cr = aPanel.finalClipRegion;
        Bounds b = aScrollView.bounds;
        // The clip region is a centre (x, y) with a full size (z, w). A zero size means no
        // clipping, so the screen size stands in. For example, cr = (0, 0, 400, 300) gives hx =
        // 200, and content spanning x from -250 to 100 passes -250 < -200, which returns true.
        float hx = (cr.z == 0f) ? Screen.width : cr.z * 0.5f;
        float hy = (cr.w == 0f) ? Screen.height : cr.w * 0.5f;
        if (aScrollView.canMoveHorizontally) {
            if (b.min.x < cr.x - hx)
                return true;
            if (b.max.x > cr.x + hx)
                return true;
        }
        // The vertical axis is checked only when the view can move vertically; content that lies
        // inside the clip on every allowed axis returns false.
        if (aScrollView.canMoveVertically) {
            if (b.min.y < cr.y - hy)
                return true;
            if (b.max.y > cr.y + hy)
                return true;
        }
        return false;
    }
}
