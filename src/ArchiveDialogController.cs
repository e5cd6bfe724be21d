/*
 * Archive dialog controller: on Awake it stops level view panning, and on Back it destroys itself.
 */
using UnityEngine;

public class ArchiveDialogController : AbstractController
{

    private ArchiveDialogView dialogView;
    private void Awake()
    {
        this.dialogView = this.GetComponent<ArchiveDialogView>();
        DisableLevelView();
    }

    public override void Back(GameObject button)
    {
        this.Remove();
    }
}
