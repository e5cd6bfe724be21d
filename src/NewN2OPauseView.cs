/*
 * Pause view that offers N2O store items. Start binds the resume button and then builds one goods
 * widget per shop entry.
 */
using UnityEngine;
using System.Collections.Generic;
public class NewN2OPauseView : AbstractView
{

    public LabelButtonWidget btnResume;

    public ItemNewStoreGoodsWidget[] n2oWidget;

    public AbstractController parentController;
    public UILabel labelTitle;
    public UIEventListener.VoidDelegate delResume;
    private GameObject soundBackground;
    private bool bMusicOn = true;
    private bool bSoundOn = true;

    private void Init()
    {
        List<ShopInfo> info = ShopInfoManager.GetShopInfoByShopType(ShopInfoManager.ShopType.SHOP_N2O.ToString());
        // The shop list must have at least as many entries as n2oWidget, because entry i feeds
        // widget i.
        for (int i = 0; i < n2oWidget.Length; i++)
        {
            // Each item gets the resume delegate, so it can continue the race after a purchase.
            n2oWidget[i].Init(parentController, info[i], i, delResume);
        }
    }

    void Start()
    {
        btnResume.SetDelegate(delResume);
        btnResume.SetLabel(121);
        labelTitle.text = i18n.GetString(127);
        Init();
    }
}
