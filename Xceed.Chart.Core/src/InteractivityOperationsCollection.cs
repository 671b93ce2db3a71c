/*
 * Typed collection of interactivity operations; Clone creates a new instance of this same type and
 * fills it through the base class's content copy.
 */
namespace Xceed.Chart.Core
{
	using System;
  using System.Runtime.InteropServices;
  
  using Xceed.Chart.Utilities;
  
	using Xceed.Chart.GraphicsCore;

  [ Serializable() ]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [System.ComponentModel.Editor( typeof( Xceed.Chart.Core.InteractivityOperationsCollectionEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
  public class InteractivityOperationsCollection : Xceed.Chart.GraphicsCore.InteractivityOperationsCollectionBase
  {
    public override object Clone()
    {
      TypedArrayList newArray = new Xceed.Chart.Core.InteractivityOperationsCollection() as TypedArrayList;
      base.CloneContent( newArray );
      return newArray;
    }
  }
}
