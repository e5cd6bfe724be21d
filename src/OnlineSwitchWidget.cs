/*
 * Two-button toggle: clicking a side marks that button pressed and the other normal, and turns the
 * matching label yellow and the other white. Start fills the center label with a localized string.
 */
using UnityEngine;

public class OnlineSwitchWidget : MonoBehaviour
{
    public UISprite btnLeft;
    public UISprite btnRight;
    public UILabel labelCenter;
    public UILabel labelRight;

    public void OnBtnLeftClicked()
    {
        SetLeftButtonSelected(true);
    }

    public void OnBtnRightClicked()
    {
        SetLeftButtonSelected(false);
    }

    public void SetLeftButtonSelected(bool selected)
    {
        if (selected)
        {
            btnLeft.spriteName = "BtnPressed";
            btnRight.spriteName = "BtnNormal";
            labelCenter.color = Color.yellow;
            labelRight.color = Color.white;
        }
        else
        {
            btnRight.spriteName = "BtnPressed";
            btnLeft.spriteName = "BtnNormal";
            labelCenter.color = Color.white;
            labelRight.color = Color.yellow;
        }
    }

    void Start()
    {
        labelCenter.text = i18n.GetString(316);
    }
}
