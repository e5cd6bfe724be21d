/*
 * Gets the hint view on the same object and disables the level view.
 */
using UnityEngine;

public class NewDialogHintController : AbstractController
{

    private NewDialogHintView dialogView;

    void Awake()
    {
        dialogView = GetComponent<NewDialogHintView>();
        DisableLevelView();
    }
}
