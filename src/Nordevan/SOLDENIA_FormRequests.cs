/* stuff.cs - Misc classes and methods */

using System.Windows.Forms;

namespace Nordevan {
// Various called methods will set these variables
// and this class serves as a data store to send requests
// to the main form.

public class SOLDENIA_FormRequests {
  public bool Rqst_UpdateMainForm;       // Initiates a update of the main editor display
  public bool Rqst_UpdateAllForms;       // Initiates a update of the main form's applicable stuff
  public bool Rqst_ShowChildForms;       // Requests child forms to be shown
  public bool Rqst_RegenChildForms;      // Requests child forms to rebuild themselves
  public bool Rqst_RemoveSpriteAnims;    // Requests removal of all SpriteAnims
  public bool Rqst_RemoveSpriteTiles;    // Requests removal of all SpriteTiles
  public bool Rqst_RemoveSpriteTileAnims;  // Requests removal of all SpriteTileAnims

  /// <summary>
  /// Every request starts false, so the main form only acts on flags that some method has set since
  /// the last ClearAll.
  /// </summary>
  public SOLDENIA_FormRequests()
  {
    ClearAll();
  }

  /// <summary>
  /// Resets every request flag at once. Clear the flags after servicing them, or the same request
  /// is seen again on the next check.
  /// </summary>
  public void ClearAll()
  {
    Rqst_UpdateMainForm = false;
    Rqst_UpdateAllForms = false;
    Rqst_ShowChildForms = false;
    Rqst_RegenChildForms = false;
    Rqst_RemoveSpriteAnims = false;
    Rqst_RemoveSpriteTiles = false;
    Rqst_RemoveSpriteTileAnims = false;
  }
} // end class SOLDENIA_FormRequests

} // end namespace Nordevan
