/*
 * Provides the design-time editor for interactivity operation collections. The modal editor opens
 * a collection form over the edited collection. It returns the form's output collection, or the
 * original object when the user cancels. The form supplies the collection type and an icon index
 * and display name for each known operation type. It also creates a new operation from the choice
 * made in an add dialog.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace Xceed.Chart.Core
{
  internal class InteractivityOperationsCollectionEditor : System.Drawing.Design.UITypeEditor
  {
    /// <summary>
    /// The cast requires inObj to be an InteractivityOperationsCollection. The form is disposed
    /// when the using block ends, after the result has been taken from it.
    /// </summary>
    public override object EditValue( System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object inObj )
    {
      using (InteractivityOperationsCollectionForm form = new Xceed.Chart.Core.InteractivityOperationsCollectionForm(true))
      {
        form.m_CollectionIn = (Xceed.Chart.Core.InteractivityOperationsCollection)inObj;

        DialogResult result = form.ShowDialog();

        // Cancel hands back the input object unchanged, so the edited property keeps its value.
        if( result == DialogResult.Cancel )
          return inObj;

        return form.m_CollectionOut;
      }
    }

    public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle( System.ComponentModel.ITypeDescriptorContext context )
    {
      return UITypeEditorEditStyle.Modal;
    }
  }

  [ToolboxItem(false)]
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public class InteractivityOperationsCollectionForm : Xceed.Chart.Standard.CollectionForm
  {
    public InteractivityOperationsCollectionForm( bool bTopLevel ) : base( "Interactivity Collection Editor", bTopLevel )
    {
      m_sAddButtonTooltip = "Add Interactivity Operation";
      m_sDeleteButtonTooltip = "Delete Interactivity Operation";
    }

    protected override object CreateCollection()
    {
      return new Xceed.Chart.Core.InteractivityOperationsCollection();
    }

    /// <summary>
    /// Types are tested in order and the first match decides the icon; any other type gets -1.
    /// </summary>
    protected override int GetImageIndex( object obj, int index )
    {
      if( obj is Xceed.Chart.GraphicsCore.TrackballDragOperation )
        return 10;

      if( obj is Xceed.Chart.GraphicsCore.ZoomDragOperation )
        return 11;

      if( obj is Xceed.Chart.GraphicsCore.OffsetDragOperation )
        return 8;

      if( obj is Xceed.Chart.GraphicsCore.TooltipInteractivityOperation )
        return 9;

      if( obj is Xceed.Chart.GraphicsCore.CursorChangeInteractivityOperation )
        return 7;

      if( obj is DataCursorTool )
        return 13;

      if( obj is DataZoomTool )
        return 12;

      if( obj is DataPanTool )
        return 14;

      return -1;      
    }
    
    /// <summary>
    /// Display name for each known type; an unknown type gets an empty string.
    /// </summary>
    protected override string GetObjectName( object obj, int index )
    {      
      if( obj is Xceed.Chart.GraphicsCore.TrackballDragOperation )
        return "Trackball";

      if( obj is Xceed.Chart.GraphicsCore.ZoomDragOperation )
        return "Zoom";

      if( obj is Xceed.Chart.GraphicsCore.OffsetDragOperation )
        return "Offset (Panning)";

      if( obj is Xceed.Chart.GraphicsCore.TooltipInteractivityOperation )
        return "Tooltips";

      if( obj is Xceed.Chart.GraphicsCore.CursorChangeInteractivityOperation )
        return "Cursor Change";

      if( obj is DataZoomTool )
        return "Data Zoom";
      
      if( obj is DataCursorTool )
        return "Data Cursor";

      if( obj is DataPanTool )
        return "Data Pan";

      return "";
    }

    protected override object OnAddButtonClicked()
    {
      // The using covers the whole if statement, so the add dialog is disposed once the switch
      // returns. Any selection index not listed below, including -1, yields null.
      using (AddInteractivityOperationForm form = new AddInteractivityOperationForm())
      if( form.ShowDialog() != DialogResult.Cancel )
      {        
        // The index of the selected operation is determined in the Dialog form...
        // if it is modified, be sure to keep the coherance between the selection of the combobox(index 0 = Trackball)...
        switch( form.m_nSelOp )
        {
          case 0:
            return new Xceed.Chart.GraphicsCore.TrackballDragOperation();            
          case 1:
            return new Xceed.Chart.GraphicsCore.ZoomDragOperation();            
          case 2:
            return new Xceed.Chart.GraphicsCore.OffsetDragOperation();            
          case 3:
            return new Xceed.Chart.GraphicsCore.TooltipInteractivityOperation();
          case 4:
            return new Xceed.Chart.GraphicsCore.CursorChangeInteractivityOperation();          
          case 5:
            return new DataZoomTool();
          case 6:
            return new DataCursorTool();
          case 7:
            return new DataPanTool();          
          case -1: // CANCEL
            return null;
        }
      }
      return null;
    }
  }
}
