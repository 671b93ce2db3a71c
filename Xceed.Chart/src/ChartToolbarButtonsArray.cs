/*
 * Keeps an ordered list that accepts only ChartToolbarButtons values. Its own Add, Insert, Remove
 * and Clear ask the owning toolbar control to rebuild its buttons after each change. At design
 * time the property grid opens ChartToolbarConfigEditor, which shows a modal dialog on the list.
 * Unless the dialog is cancelled, the editor hands the dialog's list back to the toolbar and
 * returns it as the new property value.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;

namespace Xceed.Chart
{

	[EditorAttribute(typeof(ChartToolbarConfigEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Serializable]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class ChartToolbarButtonsArray : CollectionBase, ICloneable
	{
        /// <summary>
        /// Not serialized, so a deserialized list has no toolbar, and its changes trigger no
        /// refresh until this field is set again.
        /// </summary>
        [NonSerialized]
        internal ChartToolbarControl m_Toolbar = null;

        public ChartToolbarButtonsArray(ChartToolbarControl toolbar)
        {
            m_Toolbar = toolbar;
        }

        public int Add( ChartToolbarButtons button )
		{
			int result = List.Add(button);
            if (m_Toolbar != null)
                m_Toolbar.UpdateButtonsFromConfig();
			return result;
		}

		public void Clear()
		{
			base.Clear();
            if (m_Toolbar != null)
                m_Toolbar.UpdateButtonsFromConfig();
		}

		public Object Clone()
		{
			// The copy shares the toolbar and the same button values; each Add in the loop
			// refreshes the toolbar again, so cloning n buttons refreshes it n times.
			ChartToolbarButtonsArray newCol = new ChartToolbarButtonsArray(m_Toolbar);

			foreach( ChartToolbarButtons button in List )
			{
				newCol.Add( button );
			}

			return newCol;
		}

		public bool Contains( ChartToolbarButtons button )
		{
			return List.Contains(button);
		}

		public int IndexOf( ChartToolbarButtons button )
		{
			return List.IndexOf(button);
		}

		public void Insert( int index, ChartToolbarButtons button )
		{
			List.Insert(index, button);
            if (m_Toolbar != null)
                m_Toolbar.UpdateButtonsFromConfig();
		}

		protected override void OnInsert( int index, Object newValue )
		{
			// Ensure we are inserting ChartToolbarButtons objects only; not any other object type.
			if ( newValue.GetType() != typeof( ChartToolbarButtons ) )
				throw new ArgumentException("value must be of type ChartToolbarButtons.", "value");
		}

		protected override void OnRemove( Int32 index, Object oldValue )
		{
			// Ensure we are removing ChartToolbarButtons objects only; not any other object type.
			if ( oldValue.GetType() != typeof( ChartToolbarButtons ) )
				throw new ArgumentException("value must be of type ChartToolbarButtons.", "value");
		}

		protected override void OnSet( int index, Object oldValue, Object newValue )
		{
			// Ensure we are setting ChartToolbarButtons objects only; not any other object type.
			if ( newValue.GetType() != typeof( ChartToolbarButtons ) )
				throw new ArgumentException("value must be of type ChartToolbarButtons.", "newValue");
		}

		/// <summary>
		/// CollectionBase calls this before an insert, set or remove done through List; the
		/// exact-type test also rejects subclasses of ChartToolbarButtons.
		/// </summary>
		protected override void OnValidate( Object value )
		{
			// Ensure we are validating ChartToolbarButtons objects only; not any other object type.
			if ( value.GetType() != typeof( ChartToolbarButtons ) )
				throw new System.ArgumentException("value must be of type ChartToolbarButtons.");
		}

		public void Remove( ChartToolbarButtons button )
		{
			// CollectionBase throws ArgumentException when the button is not in the list, so the
			// refresh below is skipped in that case.
			List.Remove(button);
            if (m_Toolbar != null)
                m_Toolbar.UpdateButtonsFromConfig();
		}

    }

    internal class ChartToolbarConfigEditor : System.Drawing.Design.UITypeEditor 
    {
        public override object EditValue( System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object inObj )
        {
            using (ChartToolbarConfigForm dlg = new ChartToolbarConfigForm())
            {
                dlg.m_ButtonConfig = ( ChartToolbarButtonsArray )inObj;
  
                // Cancel leaves the property value unchanged; any other result wires the dialog's list
                // into the toolbar before returning it.
                if( dlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel )
                    return inObj;
                ((ChartToolbarButtonsArray)inObj).m_Toolbar.ButtonsConfig = dlg.m_ButtonConfig;
                return dlg.m_ButtonConfig;
            }
        }

        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle( System.ComponentModel.ITypeDescriptorContext context )
        {
            return UITypeEditorEditStyle.Modal;
        }
    }
}
