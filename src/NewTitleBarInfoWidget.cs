/*
 * Top bar for views. It shows coin, N2O and skill point counts, opens drawers of coin and N2O shop
 * items, opens the achievement dialog, and offers a back button plus single-line, double-line or
 * class-select buttons. Create instantiates the prefab under a panel and calls Init, which stores
 * the controllers and fills both shops. Each shop item gets BuySuccess, which closes all panels
 * and refreshes the counts. The coin and N2O buttons toggle their drawers by swapping their own
 * delegate between Show and Hide, and opening any panel first closes the others.
 * UpdateDataAfterGetReward refreshes every bar it finds by tag.
 */
using UnityEngine;
using System.Collections.Generic;

/*
 * 顶部信息栏的显示及一些基本的功能
 * 每个view应该都具有这部分UI及功能
 */
public class NewTitleBarInfoWidget : AbstractWidget
{
    /// <summary>
    /// Set by Init or SetNeededController. It is used for PopView and is passed to the shop items
    /// and the archive dialog.
    /// </summary>
    AbstractController parentController;
    CommonController commonController;

    public LabelButtonWidget btnBack;
	public LabelButtonWidget btnCoin;
    public DrawerAnimationWidget panelCoinShop;
    public GameObject containerCoinShopItems;
    public LabelButtonWidget btnCloseCoinShop;

    public LabelButtonWidget btnN2O;
    public DrawerAnimationWidget panelN2OShop;
    public GameObject containerN2OShopItems;
    public LabelButtonWidget btnCloseN2OShop;


	public LabelButtonWidget btnArchivement;
    public UILabel labelArchivementHint;

    public GameObject parentPanel;
    const string FORMAT_MEDAL = "[ffcc00]{0:D2}[-] / {1:D2}";
    /// <summary>
    /// Optional; OnBack calls it only when it is set.
    /// </summary>
    public UIEventListener.VoidDelegate delBackToLastView;

    public LabelButtonWidget btnSingleLine;
    public LabelButtonWidget btnDoubleLine;

    public UILabel labelBtnTop;
    public UILabel labelBtnBottom;

    public GameObject panelClassSelect;

    public LabelButtonWidget btnS;
    public LabelButtonWidget btnA;
    public LabelButtonWidget btnB;
    public LabelButtonWidget btnC;

    public UILabel labelCoinCancel;
    public UILabel labelN2oCancel;

    public AudioClip soundMenu;   

    /// <summary>
    /// The achievement button is set up here, before Create calls Init, because it does not need
    /// the controllers.
    /// </summary>
    void Awake ()
	{
        InitArchivement();
    }

    /// <summary>
    /// Passed to every shop item as its success callback.
    /// </summary>
    private void BuySuccess(GameObject obj)
    {
        HideAllPanels();
        UpdateData(null);
    }

    /// <summary>
    /// Parents the bar to the panel root, places it 300 units up in local space, and copies the
    /// root's local scale and rotation. Init runs last because creating the shop items needs the
    /// controller.
    /// </summary>
    public static void Create(GameObject panelRoot, AbstractController controller,CommonController commonController)
    {
        GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/Component/TitleBarInfo"));
        go.transform.parent = panelRoot.transform;
        go.transform.localPosition = new Vector3(0, 300, 0);
        go.transform.localScale = panelRoot.transform.localScale;
        go.transform.localEulerAngles = panelRoot.transform.localEulerAngles;
        go.GetComponent<NewTitleBarInfoWidget>().Init(controller,commonController);
    }

    /// <summary>
    /// Run through Invoke by GoBack, so PopView happens 0.1 seconds after the click.
    /// </summary>
    protected void GoBackInvoke()
    {
        parentController.PopView();
    }
    
    void GoBack(GameObject button)
	{
        Invoke("GoBackInvoke", 0.1f);
    }

    /// <summary>
    /// Moves the bar down with InView, closes the panels, runs the optional callback, and then
    /// refreshes every title bar, not only this one.
    /// </summary>
    public void OnBack(GameObject obj)
    {
        InView();
        HideAllPanels();
        if (delBackToLastView != null)
        {
            delBackToLastView(null);
        }
        UpdateDataAfterGetReward();
    }

    public void UpdateData(GameObject obj)
    {
        btnN2O.SetLabel(GameSettings.CountN2O.ToString());
        btnCoin.SetLabel(GameSettings.CountCoin.ToString());
        btnArchivement.SetLabel(ArchiveInfoManager.SkillPoint.ToString());
    }

    /// <summary>
    /// Static, so callers need no reference to a bar. Objects tagged TitleBarInfo that lack this
    /// component are skipped.
    /// </summary>
    public static void UpdateDataAfterGetReward()
    {
        GameObject[] bars = GameObject.FindGameObjectsWithTag("TitleBarInfo");
        if (bars != null && bars.Length > 0)
        {
            foreach (GameObject bar in bars)
            {
                if (bar.GetComponent<NewTitleBarInfoWidget>() != null)
                    bar.GetComponent<NewTitleBarInfoWidget>().UpdateData(null);
            }
        }
    }

    /// <summary>
    /// The ImgHome child, when present, takes the back button's place; ShowBtnBack reverses this.
    /// </summary>
    public void HideBtnBack()
    {
        btnBack.gameObject.SetActive(false);
        if (transform.FindChild("ImgHome") != null)
        {
            transform.FindChild("ImgHome").gameObject.SetActive(true);
        }
    }

    public void ShowBtnBack()
    {
        btnBack.gameObject.SetActive(true);
        if (transform.FindChild("ImgHome") != null)
        {
            transform.FindChild("ImgHome").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides both drawers and removes the archive dialog, and resets the coin and N2O buttons to
    /// open their stores. HideN2OStore plays soundMenu, so every call here plays that sound too.
    /// </summary>
    public void HideAllPanels()
    {
        HideCoinStore(null);
        HideN2OStore(null);
        HideArchivement(null);
    }

    private void HideArchivement(GameObject button)
    {
        ComponentConstant.RemoveDialogArchive();
    }

    private void HideCoinStore(GameObject button)
    {
        panelCoinShop.Out();
        btnCoin.SetDelegate(new UIEventListener.VoidDelegate(ShowCoinStore));
    }

    private void HideN2OStore(GameObject button)
    {
        this.panelN2OShop.Out();
        this.btnN2O.SetDelegate(new UIEventListener.VoidDelegate(ShowN2OStore));
        AudioUtil.PlaySoundEffect(soundMenu);
    }

    /// <summary>
    /// The controllers are stored first, because InitCoin and InitN2O pass parentController to
    /// every item they create.
    /// </summary>
    public void Init(AbstractController abstractController, CommonController commonController)
    {
        SetNeededController(abstractController,commonController);
        InitCoin();
        InitN2O();
    }

    private void InitArchivement()
    {
        this.btnArchivement.SetLabel(ArchiveInfoManager.SkillPoint.ToString());
        this.btnArchivement.SetFGImg(ArchiveInfoManager.GetCurrentArchivement().Icon);
        this.btnArchivement.SetDelegate(new UIEventListener.VoidDelegate(ShowArchivement));
    }

    private void InitCoin()
    {
        // Creates one item widget per COIN shop entry and gives it its index in the list; an empty
        // list creates none.
        List<ShopInfo> shopList = ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_COIN.ToString());
        for (int i = 0; i < shopList.Count; i++)
        {
            ItemNewStoreGoodsWidget.Create(parentController, containerCoinShopItems, shopList[i], i, new UIEventListener.VoidDelegate(BuySuccess));
        }
        // The close button hides the drawer, and the coin button starts out opening it.
        this.btnCloseCoinShop.SetDelegate(new UIEventListener.VoidDelegate(HideCoinStore));
        this.btnCoin.SetDelegate(new UIEventListener.VoidDelegate(ShowCoinStore));
        this.btnCoin.SetLabel(GameSettings.CountCoin.ToString());

        labelCoinCancel.text = i18n.GetString(KEY.BASE_CANCEL);
    }

    private void InitN2O()
    {
        // Same steps as InitCoin, for the N2O shop entries and drawer.
        List<ShopInfo> shopList = ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_N2O.ToString());
        for (int i = 0; i < shopList.Count; i++)
        {
            ItemNewStoreGoodsWidget.Create(parentController, containerN2OShopItems, shopList[i], i, new UIEventListener.VoidDelegate(BuySuccess));
        }
        this.btnCloseN2OShop.SetDelegate(new UIEventListener.VoidDelegate(HideN2OStore));
        this.btnN2O.SetDelegate(new UIEventListener.VoidDelegate(ShowN2OStore));
        this.btnN2O.SetLabel(GameSettings.CountN2O.ToString());

        labelN2oCancel.text = i18n.GetString(KEY.BASE_CANCEL);
    }

    /// <summary>
    /// InView lowers the bar by 100 units and OutView raises it by the same amount. The moves are
    /// relative, so calls must pair up to bring the bar back to its start.
    /// </summary>
    public override void InView()
    {
        Debug.Log("InView");
        transform.localPosition -= new Vector3(0, 100, 0);
    }

    public override void OutView()
    {
        transform.localPosition += new Vector3(0, 100, 0);
    }

    /// <summary>
    /// Shows the class selection panel, gives each class button its own delegate and hides the
    /// single-line and double-line buttons. It returns a delegate to OnUiUpdate.
    /// </summary>
    public UIEventListener.VoidDelegate SetChangeClass(UIEventListener.VoidDelegate delC, UIEventListener.VoidDelegate delB, UIEventListener.VoidDelegate delA, UIEventListener.VoidDelegate delS)
    {
        panelClassSelect.SetActive(true);

        this.btnS.SetDelegate(delS);
        this.btnA.SetDelegate(delA);
        this.btnB.SetDelegate(delB);
        this.btnC.SetDelegate(delC);

        if (btnSingleLine != null) { btnSingleLine.gameObject.SetActive(false); }
        if (btnDoubleLine != null) { btnDoubleLine.gameObject.SetActive(false); }

        return new UIEventListener.VoidDelegate(OnUiUpdate);
    }

    void OnUiUpdate(GameObject obj)
    {

    }

    public void SetNeededController(AbstractController abstractController, CommonController commonController)
    {
        this.parentController = abstractController;
        this.commonController = commonController;
    }

    /// <summary>
    /// Each of the three button states hides the other two. btnDoubleLine is used without a null
    /// check, while the others are checked.
    /// </summary>
    public  void SetStateDoubleLine(string labelTop,string labelBottom, UIEventListener.VoidDelegate delClick)
    {
        btnDoubleLine.gameObject.SetActive(true);
        btnDoubleLine.SetDelegate(delClick);

        this.labelBtnTop.text = labelTop;
        this.labelBtnBottom.text = labelBottom;

        if (btnSingleLine != null) { btnSingleLine.gameObject.SetActive(false); }
        if (panelClassSelect != null) { panelClassSelect.SetActive(false); }
    }

    public  void SetStateSingleLine(string label, UIEventListener.VoidDelegate delClick)
    {
        btnSingleLine.gameObject.SetActive(true);
        btnSingleLine.SetLabel(label);
        btnSingleLine.SetDelegate(delClick);
        
        if (btnDoubleLine != null) { btnDoubleLine.gameObject.SetActive(false); }
        if (panelClassSelect != null) { panelClassSelect.SetActive(false); }
    }

    /// <summary>
    /// Closes the other panels, then creates the archive dialog under parentPanel with
    /// HideArchivement as its close callback.
    /// </summary>
    private void ShowArchivement(GameObject button)
    {
        UMengConstant.CheckFirstRankView();
        HideAllPanels();
        ComponentConstant.CreateArchiveDialog(parentPanel, parentController, new UIEventListener.VoidDelegate(HideArchivement));
    }
    
    /// <summary>
    /// After the drawer opens, the button's delegate becomes HideCoinStore, so a second click
    /// closes it.
    /// </summary>
    private void ShowCoinStore(GameObject button)
    {
        UMengConstant.CheckFirstCoinView();
        HideAllPanels();
        this.panelCoinShop.In();
        this.btnCoin.SetDelegate(new UIEventListener.VoidDelegate(HideCoinStore));
    }

    /// <summary>
    /// Mirrors ShowCoinStore for the N2O drawer and also plays soundMenu.
    /// </summary>
    private void ShowN2OStore(GameObject button)
    {
        UMengConstant.CheckFirstN2OView();
        HideAllPanels();
        this.panelN2OShop.In();
        this.btnN2O.SetDelegate(new UIEventListener.VoidDelegate(HideN2OStore));
        AudioUtil.PlaySoundEffect(soundMenu);
    }

    /// <summary>
    /// Adds a light effect to the coin and N2O icons after the base Start.
    /// </summary>
    public override void Start()
    {
        base.Start();

        ParticleConstant.ShowEffectItemLight(btnCoin.gameObject, btnCoin.imgFG.GetComponent<UIWidget>());
        ParticleConstant.ShowEffectItemLight(btnN2O.gameObject, btnN2O.imgFG.GetComponent<UIWidget>());
    }
}
