/*
 * Type converter that gives the property grid the browsable properties of the edited instance,
 * leaving out any property in the "Data Series" or "Attributes" category.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Converter for the classes derived from SeriesAssembling which
  /// are also derived from base types. We only want to see members
  /// from the derived type.
  /// </summary>
  [ System.ComponentModel.EditorBrowsableAttribute( System.ComponentModel.EditorBrowsableState.Never ) ]
  internal class SeriesBaseConverter : System.ComponentModel.TypeConverter
  {
    public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, Attribute[] attributes )
    {
      // Without a context there is no instance to inspect, so no properties are offered.
      if( context == null )
        return null;

      object obj = value;

      // Properties are taken from value (Mono's root grid entry has no Instance), and only those
      // marked Browsable(true) are kept.
      PropertyDescriptorCollection propcoll = System.ComponentModel.TypeDescriptor.GetProperties( obj, new Attribute[] { new BrowsableAttribute( true ) } );
      PropertyDescriptorCollection newPropertyCollection = new PropertyDescriptorCollection( null );
      for( int i = 0; i < propcoll.Count; ++i )
      {
        try
        {
          PropertyDescriptor pd = propcoll[ i ];

          // CategoryAttribute equality compares category names, so a property is dropped when its
          // category exactly matches either name.
          if( !pd.Attributes.Contains( new CategoryAttribute( "Data Series" ) ) &&
            !pd.Attributes.Contains( new CategoryAttribute( "Attributes" ) ) )
          {
            newPropertyCollection.Add( pd );
          }
        }
        catch( System.Exception e )
        {
          // A failure on one property shows its message and skips only that property; the loop
          // goes on with the rest.
          MessageBox.Show( e.Message );
        }
      }

      return newPropertyCollection;
    }

    public override bool GetPropertiesSupported( ITypeDescriptorContext context )
    {
      return true;
    }
  }
}
