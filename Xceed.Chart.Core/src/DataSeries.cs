using System;
using System.ComponentModel;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.UIControls;

namespace Xceed.Chart.Core
{
	/// <summary>
	///	The base class for all data series types. A data series is a collection of objects of the same type providfing
	/// additional fuctionality, such as special formatting of the objects when they are represented as string or customized
	/// methods for accesing the objects directly for each type.
	/// </summary>
	[System.Serializable()]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[TypeConverter(typeof (DataSeriesConverter))]
	public partial class DataSeries : ArrayList, IRebindable, ICloneable
	{
		internal 	bool					m_bIsBind;
		internal	DataSeriesMask			m_DataSeriesMask;
		protected	DataSeriesType			m_DataSeriesType;
		protected	EmptyDataPoints			m_EmptyDataPoints;		// Only for DataSeriesType Double
		[NonSerialized]
		protected	IRebindableParent		m_Parent;				
		internal 	string					m_sColumnName;
		protected	string					m_sName;
		protected	ValueFormatting			m_ValueFormat;
		[NonSerialized]
		private static Random s_Random = new Random();
		

		///////////////////////////////////////////////////////////
		// Constructor
		//
		// Constructor for initializing an empty typed data series. The first argument is the
		// type used for validating objects that are added to the data series. The second argument
		// is the name of the data series.
		///////////////////////////////////////////////////////////
		public DataSeries(DataSeriesType type, string name, DataSeriesMask mask)
		{
			// Overwrite the empty collection
			m_DataSeriesType = type;
			m_DataSeriesMask = mask;	// Alow the datagrid to have custom columns

			// Set the series name
			m_sName = name;

			// Allocate objects
			m_ValueFormat = new ValueFormatting();
			m_ValueFormat.Format = ValueFormat.Number;

			// Allocated for Double type only

			m_EmptyDataPoints = new EmptyDataPoints();

			// Allows the users to set the codec based on the column name
			m_sColumnName = "";
			
			// Default bIsBind value
			m_bIsBind = false;
		}


		///////////////////////////////////////////////////////////
		// Add
		//
		// This overrides the base classe's Add() method in order to validate the type of the object
		// that is being added to a data series. Any object that is not compatible with the type
		// specified on construction is rejected with an exception.
		///////////////////////////////////////////////////////////
		public override int Add(object value)
		{
			if(!IsCompatibleType(value.GetType()) )
				throw new ArgumentException("The specified object type is not compatible with the data series type");

			return base.Add(this.GetCompatibleObject(value));	// Get compatible object takes care of the IRebindable parent params
		}
		
		///////////////////////////////////////////////////////////
		// AddRange
		//
		// This overrides the base class's method in order to validate that all the objects contained
		// in the collection to be added correspond to the type of the objects contained in the data
		// series. If this is not the case, an exception is thrown.
		///////////////////////////////////////////////////////////
		public override void AddRange(System.Collections.ICollection c)
		{
			if (c == null)
				throw new ArgumentNullException("The specified collection cannot be a null reference");

			System.Collections.IEnumerator ie = c.GetEnumerator();
			if (ie == null)
				throw new Exception("An error occured while obtaining the enumerator from the collection interface");

			ie.Reset();

			while(ie.MoveNext())
			{
				if (!IsCompatibleType(ie.Current.GetType()))
					throw new Exception("The enumerator contains objects incompatible with the data series type");

				base.Add(this.GetCompatibleObject(ie.Current));		// GetCompatibleObject takes care of IRebindable parent params
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearBackpointers()
		{
			m_Parent = null;

			ReflectorReplicator replicator = new ReflectorReplicator();
			replicator.ClearBackpointers(this);

			if (this.m_DataSeriesType == DataSeriesType.FillEffect)
			{
				foreach(IRebindable item in this)
				{
					item.ClearBackpointers();
				}
			}

		}

		
		///////////////////////////////////////////////////////////
		// Clone
		//
		// This overrides the base class's method. This method clones all the necessary objects
		// of this class. Since the items in this data series are non-serializable, they are 
		// recreated.
		///////////////////////////////////////////////////////////
		public override object Clone()
		{
			DataSeries cloned;

			// Pass the private vars
			cloned = new DataSeries(this.m_DataSeriesType, this.m_sName, this.m_DataSeriesMask);

			cloned.m_ValueFormat = (ValueFormatting)this.m_ValueFormat.Clone();
			cloned.m_EmptyDataPoints = (EmptyDataPoints)this.m_EmptyDataPoints.Clone();
			cloned.m_bIsBind = this.m_bIsBind;
			cloned.m_sColumnName = this.m_sColumnName;

			for (int index = 0; index < this.Count; index++)
			{
				switch(this.m_DataSeriesType)
				{
					case DataSeriesType.Double:
					case DataSeriesType.Bool:
					case DataSeriesType.String:
					case DataSeriesType.CursorType:
						cloned.Add(this[index]);
						break;
					case DataSeriesType.FillEffect:
					case DataSeriesType.LineProperties:
						{
							ICloneable cloneableFill = (ICloneable)this[index];
							cloned.Add(cloneableFill.Clone());
						}
						break;
				}
			}

			return cloned;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void CreateNonSerializedObjects()
		{
		}

		
		///////////////////////////////////////////////////////////
		// Evaluate
		//
		// This method evaluates a single argument formula and returns the result.
		// The single argument formulas are : AVE, MIN, MAX, SUM, ABSSUM, FIRST and LAST.
		// The subset as well as the single argument formula are required parameters.
		///////////////////////////////////////////////////////////
		public double Evaluate(string singleArgumentFormula, DataSeriesSubset subset)
		{
			if (this.m_DataSeriesType != DataSeriesType.Double)
				throw new Exception("The data series type must be double");

			object value;
			double returnValue = 0.0;
			IEnumerator enumerator = subset.GetEnumerator();

			// Depending on the formula, perform the evaluation
			// Note at this point we can use the GetValueForIndex since we no longer access arrays directly
			switch(singleArgumentFormula)
			{
				case "MIN":
					bool bFirstMin = true;
					while(enumerator.MoveNext())
					{
						if ((int)enumerator.Current >= this.Count)
							return returnValue;

						// Get empty mode friendly value
						value = this.GetValueForIndex((int)enumerator.Current);

						if (value != System.DBNull.Value)
						{
							if (bFirstMin)
							{
								returnValue = CommonFunctions.ToDouble(value);
								bFirstMin = false;
							}	

							if (CommonFunctions.ToDouble(value) < returnValue)
								returnValue = CommonFunctions.ToDouble(value);
						}
					}
					return returnValue;
				case "MAX":
					bool bFirstMax = true;
					while(enumerator.MoveNext())
					{
						if ((int)enumerator.Current >= this.Count)
							return returnValue;

						// Get empty mode friendly value
						value = this.GetValueForIndex((int)enumerator.Current);

						if (value != System.DBNull.Value)
						{						
							if (bFirstMax)
							{
								returnValue = CommonFunctions.ToDouble(value);
								bFirstMax = false;
							}

							if (CommonFunctions.ToDouble(value) > returnValue)
								returnValue = CommonFunctions.ToDouble(value);
						}
					}
					return returnValue;
				case "AVE":
					int nCount = 0;
					while(enumerator.MoveNext())
					{
						if ((int)enumerator.Current >= this.Count)
							break;

						// Get empty mode friendly value
						value = this.GetValueForIndex((int)enumerator.Current);

						if (value != System.DBNull.Value)
						{
							returnValue += CommonFunctions.ToDouble(value);
							nCount++;
						}
					}
				
					if (nCount != 0)
						returnValue = returnValue / ((double)nCount);
						
					return returnValue;
				case "SUM":
					while(enumerator.MoveNext())
					{
						if ((int)enumerator.Current >= this.Count)
							return returnValue;

						// Get empty mode friendly value
						value = this.GetValueForIndex((int)enumerator.Current);

						if (value != System.DBNull.Value)
						{
							returnValue += CommonFunctions.ToDouble(value);
						}
					}
					return returnValue;
				case "ABSSUM":
					while(enumerator.MoveNext())
					{
						if ((int)enumerator.Current >= this.Count)
							return returnValue;

						// Get empty mode friendly value
						value = this.GetValueForIndex((int)enumerator.Current);

						if (value != System.DBNull.Value)
						{
							returnValue += Math.Abs(CommonFunctions.ToDouble(value));
						}
					}
					return returnValue;
				case "FIRST":
					while(enumerator.MoveNext())
					{
						if ((int)enumerator.Current < this.Count)
						{
							// Get empty mode friendly value
							value = this.GetValueForIndex((int)enumerator.Current);

							if (value != System.DBNull.Value)
								return CommonFunctions.ToDouble(value);
						}
					}
					return returnValue;
				case "LAST":
					while(enumerator.MoveNext())
					{
						if ((int)enumerator.Current >= this.Count)
							return returnValue;

						// Get empty mode friendly value
						value = this.GetValueForIndex((int)enumerator.Current);

						if (value != System.DBNull.Value)
							returnValue = CommonFunctions.ToDouble(value);
					}
					return returnValue;
				default:
					throw new ArgumentException("Not a recognized single argument formula name", "singleArgumentFormula");	
			}
		}
		
		
		///////////////////////////////////////////////////////////
		// ExtractSubset
		//
		// This method allows to extract a subset of values from the data series. It takes a
		// DataSeriesSubset object as a single argument and removes all values from the data series
		// that are not specified in the subset object.
		///////////////////////////////////////////////////////////
		public void ExtractSubset(DataSeriesSubset subset)
		{
			for (int index = this.Count - 1; index >= 0; index--)
			{
				if (!subset.Contains(index))
					this.RemoveAt(index);
			}
		}

		public void FillFromDataReader(OleDbDataReader reader, string columnName)
		{
			string[] columns = new string[]{ columnName };
			DataSeriesCollection collection = new DataSeriesCollection();
			collection.Add(this);
			collection.FillFromDataReader(reader, columns);
		}

		public void FillFromDataTable(System.Data.DataTable table, string columnName)
		{
			string[] columns = new string[]{ columnName };
			DataSeriesCollection collection = new DataSeriesCollection();
			collection.Add(this);
			collection.FillFromDataTable(table, columns);		
		}

		public void FillFromDataView(DataView view, string columnName)
		{
			string[] columns = new string[] { columnName };
			DataSeriesCollection collection = new DataSeriesCollection();
			collection.Add(this);
			collection.FillFromDataView(view, columns);
		}

		public void FillFromEnumerable(IEnumerable enumerable)
		{
			if (enumerable == null)
				throw new Exception("The enumerable enumerator cannot be null");

			if (enumerable == null)
				throw new Exception("The data series is not bound to an enumerable object");

			System.Collections.IEnumerator enumerator = enumerable.GetEnumerator();
			if (enumerator == null)
				throw new Exception("An error occured while obtaining the enumerator from the enumerable interface");
				
			enumerator.Reset();
			this.Clear();

			while (enumerator.MoveNext())
			{
				if (!IsCompatibleType(enumerator.Current.GetType()))
					throw new Exception("The enumerator does not contain objects compatible with this data series");

				base.Add(GetCompatibleObject(enumerator.Current));
			}		
		}

		
		///////////////////////////////////////////////////////////
		// FillRandom
		//
		// This method will generate random values depending on the type on this data series.
		// It takes a parameter indicating the total number of items to generate.		
		///////////////////////////////////////////////////////////
		public void FillRandom(int itemCount)
		{
			this.Clear();

			for (int index = 0; index < (itemCount); index++)
			{
				switch(this.DataSeriesType)
				{
					case DataSeriesType.Double:
						this.Add(CommonFunctions.ToDouble(DataSeries.s_Random.Next(100)));									
						break;
					case DataSeriesType.String:
						this.Add("str" + DataSeries.s_Random.Next(100).ToString());
						break;
					case DataSeriesType.FillEffect:
						FillEffect fill = new FillEffect();
						fill.SetSolidColor(Color.FromArgb( DataSeries.s_Random.Next(255), DataSeries.s_Random.Next(255), DataSeries.s_Random.Next(255)));
						this.Add(fill);
						break;
					case DataSeriesType.LineProperties:
						LineProperties line = new LineProperties();
						line.Color = Color.FromArgb(DataSeries.s_Random.Next(100), DataSeries.s_Random.Next(100), DataSeries.s_Random.Next(100));
						this.Add(line);
						break;
				}
			}
		}
		

		///////////////////////////////////////////////////////////
		// FillRandomRange
		//
		// This method will generate random double values in a given range. Note that
		// this method works with the Double type only.
		///////////////////////////////////////////////////////////
		public void FillRandomRange(int itemCount, int from, int to)
		{
			if (this.m_DataSeriesType != DataSeriesType.Double)
				throw new Exception("The data series does not contain double values");

			if (from > to)
				throw new ArgumentException("The nFrom value must be smaller then the nTo value", "from to");

			this.Clear();

			for (int index = 0; index < (itemCount); index++)
				this.Add( CommonFunctions.ToDouble(DataSeries.s_Random.Next(from, to)) );			
		}


		///////////////////////////////////////////////////////////
		// Filter
		//
		// This method filters the entire data series by a given compare method and a 
		// compare value. Returns a compressed subset of indexes.		
		///////////////////////////////////////////////////////////
		public DataSeriesSubset Filter(CompareMethod compareMethod, double compareValue)
		{
			if (this.m_DataSeriesType != DataSeriesType.Double)
				throw new ArgumentException("The series must be of type Double");

			double dataPoint;
			DataSeriesSubset subset = new DataSeriesSubset();

			for (int index = 0; index < this.Count; index++)
			{
				dataPoint = CommonFunctions.ToDouble(this[index]);

				switch(compareMethod)
				{
					case CompareMethod.More:
						if (dataPoint > compareValue)
							subset.AddIndexNoCompress(index);
						break;
					case CompareMethod.Less:
						if (dataPoint < compareValue)
							subset.AddIndexNoCompress(index);
						break;
					case CompareMethod.Equal:
						if (dataPoint == compareValue)
							subset.AddIndexNoCompress(index);
						break;					
					case CompareMethod.MoreOrEqual:
						if (dataPoint >= compareValue)
							subset.AddIndexNoCompress(index);
						break;
					case CompareMethod.LessOrEqual:
						if (dataPoint <= compareValue)
							subset.AddIndexNoCompress(index);
						break;
					case CompareMethod.NotEqual:
						if (dataPoint != compareValue)
							subset.AddIndexNoCompress(index);
						break;
				}
			}

			subset.Compress();
			return subset;
		}

		
		///////////////////////////////////////////////////////////
		// FindMaxValue
		//
		// This method searches for the maximum value in the data series and returns the 
		// value's index within the data series.
		///////////////////////////////////////////////////////////
		public int FindMaxValue()
		{
			if ( this.m_DataSeriesType != DataSeriesType.Double )
				throw new Exception("The data series type of is not Double");

			if( this.Count == 0 )
				return -1;

			int index = 0;
			double max = CommonFunctions.ToDouble(this[0]);

			for(int i = 1; i < this.Count; ++i)
			{
				if( CommonFunctions.ToDouble(this[i]) > max)
				{
					max = CommonFunctions.ToDouble(this[i]);
					index = i;
				}
			}

			return index;
            
		}


		///////////////////////////////////////////////////////////
		// FindMinValue
		//
		// This method searches for the minimum value in the data series and returns the 
		// value's index within the data series.
		///////////////////////////////////////////////////////////
		public int FindMinValue()
		{
			if (this.m_DataSeriesType != DataSeriesType.Double)
				throw new Exception("The data series type is not Double");

			if (this.Count == 0)
				return -1;

			int index = 0;
			double min = CommonFunctions.ToDouble(this[0]);

			for (int i = 1; i < this.Count; ++i)
			{
				if( CommonFunctions.ToDouble(this[i]) < min)
				{
					min = CommonFunctions.ToDouble(this[i]);
					index = i;
				}
			}

			return index;
		}


		///////////////////////////////////////////////////////////
		// FindString
		//
		// This method performs a value lookup in a data series containing string values.
		// The search begins on the first element in the data series and returns the 
		// lookup string's index within the data series. This method will do a case 
		// sensitive lookup.
		///////////////////////////////////////////////////////////
		public int FindString(string stringToFind)
		{
			if (this.m_DataSeriesType != DataSeriesType.String)
				throw new Exception("The data series type of is not String");

			for (int i = 0; i < this.Count; ++i)
			{
				if((string)this[i] == stringToFind)
					return i;
			}

			return -1;
		}


		///////////////////////////////////////////////////////////
		// FindString (overloaded)
		//
		// This method performs a value lookup in a data series containing string values.
		// The search begins on an element specified by the startIndex parameter 
		// and returns the lookup string's index within the data series.
		// This method will do a case sensitive lookup.
		///////////////////////////////////////////////////////////
		public int FindString(string stringToFind, int startIndex)
		{
			if (startIndex < 0)
				throw new ArgumentException("The start index cannot be negative", "startIndex");

			if (this.m_DataSeriesType != DataSeriesType.String)
				throw new Exception("The data series type of is not String");

			for (int i = startIndex; i < this.Count; ++i)
			{
				if((string)this[i] == stringToFind)
					return i;
			}

			return -1;	
		}


		///////////////////////////////////////////////////////////
		// FindValue
		//
		// This method performs a double value lookup in a data series containing Double
		// values. The search begins on the first element in the data series and returns
		// the lookup value's index within the data series.
		///////////////////////////////////////////////////////////
		public int FindValue(double valueToFind)
		{
			if (this.m_DataSeriesType != DataSeriesType.Double)
				throw new Exception("The data series type is not Double");

			for (int i = 0; i < this.Count; ++i)
			{
				if( CommonFunctions.ToDouble(this[i]) == valueToFind)
					return i;
			}

			return -1;
		}


		///////////////////////////////////////////////////////////
		// FindValue (overloaded)
		//
		// This method performs a double value lookup in a data series containing Double
		// values. The search begins on an element specified by the StartIndex parameter, and returns
		// the lookup value's index within the data series.
		///////////////////////////////////////////////////////////
		public int FindValue(double valueToFind, int startIndex)
		{
			if (startIndex < 0)
				throw new ArgumentException("The start index cannot be negative");

			if (this.m_DataSeriesType != DataSeriesType.Double)
				throw new Exception("The data series type is not Double");

			for (int i = startIndex; i < this.Count; ++i)
			{
				if( CommonFunctions.ToDouble(this[i]) == valueToFind)
					return i;
			}

			return -1;
		}


		///////////////////////////////////////////////////////////
		// GetDataGridColumnStyle
		//
		// This method returns a DataGridColumnStyle object with the acurate format
		// of the objects contained in the data series.
		///////////////////////////////////////////////////////////
		public DataGridColumnStyle GetDataGridColumnStyle()
		{
			DataGridColumnStyle cStyle = null;

			switch(this.m_DataSeriesType)
			{
				case DataSeriesType.Double:
					switch (this.ValueFormatting.Format)
					{
						case ValueFormat.General:
							cStyle = new DataGridTextBoxColumn();
							((DataGridTextBoxColumn)cStyle).Format = this.ValueFormatting.CustomFormat;
							return cStyle;
						case ValueFormat.DateTime:
							cStyle = new DataGridDateTimeColumnStyle(DataGridDateTimeFormat.Custom, this.ValueFormatting.CustomFormat, this.ValueFormatting.CultureInfo);
							return cStyle;
						case ValueFormat.Number:
							return new DataGridTextBoxColumn();
						case ValueFormat.Currency:
							cStyle = new DataGridTextBoxColumn();
							((DataGridTextBoxColumn)cStyle).Format = "C";
							return cStyle;
						case ValueFormat.Scientific:
							cStyle = new DataGridTextBoxColumn();
							((DataGridTextBoxColumn)cStyle).Format = "E";
							return cStyle;
						case ValueFormat.Percent:
							cStyle = new DataGridTextBoxColumn();
							((DataGridTextBoxColumn)cStyle).Format = "P";
							return cStyle;
						case ValueFormat.ShortDate:
							cStyle = new DataGridDateTimeColumnStyle(DataGridDateTimeFormat.Short, "d", this.ValueFormatting.CultureInfo);
							return cStyle;
						case ValueFormat.LongDate:
							cStyle = new DataGridDateTimeColumnStyle(DataGridDateTimeFormat.Long, "D", this.ValueFormatting.CultureInfo);
							return cStyle;
						case ValueFormat.LongTime:
							cStyle = new DataGridDateTimeColumnStyle(DataGridDateTimeFormat.Time, "T", this.ValueFormatting.CultureInfo);
							return cStyle;
						case ValueFormat.FullDate:
							cStyle = new DataGridDateTimeColumnStyle(DataGridDateTimeFormat.Full, "F", this.ValueFormatting.CultureInfo);
							return cStyle;
					}
					break;
				case DataSeriesType.Bool:
					cStyle = new DataGridBoolColumn();
					((DataGridBoolColumn)cStyle).AllowNull = false;
					return cStyle;
				case DataSeriesType.String:
					return new DataGridTextBoxColumn();
				case DataSeriesType.FillEffect:
					return new DataGridFillEffectColumnStyle();
				case DataSeriesType.LineProperties:
					return new DataGridLinePropertiesColumnStyle();
				case DataSeriesType.CursorType:
					Type enumType = typeof(Xceed.Chart.GraphicsCore.CursorType);
					ArrayList enumValues = new ArrayList();
					foreach(System.Reflection.FieldInfo enumField in enumType.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
					{
						enumValues.Add(enumField.Name);
					}
					return new DataGridComboBoxColumnStyle(enumValues, true);
			}
			return cStyle;
		}
		

		///////////////////////////////////////////////////////////
		// GetFormattedValue
		//
		// INTERNAL USE ONLY!
		//
		// This method is used internally by the chart methods and is used to format any
		// value contained in the data series into a string (that will be used to print the
		// values to the screen.
		///////////////////////////////////////////////////////////
		internal string GetFormattedValue(int index)
		{
			switch(this.m_DataSeriesType)
			{
				case DataSeriesType.Double:
					object value = this.GetValueForIndex(index);
					if (value != System.DBNull.Value)
					{
						double dValue = Xceed.Chart.Utilities.CommonFunctions.ToDouble(value);
						return this.m_ValueFormat.FormatValue(dValue);
					}
					return this.m_EmptyDataPoints.m_sLabel;
				case DataSeriesType.Bool:
					if( (bool)this[index] == false )
						return "false";
					return "true";
				case DataSeriesType.String:
					return (string)this[index];
				case DataSeriesType.FillEffect:
				case DataSeriesType.LineProperties:
					return "";
				default:
					return "";
			}
		}


		///////////////////////////////////////////////////////////
		// GetMaxValueDbl
		//
		// INTERNAL USE ONLY!
		//
		// This method is used internally by the chart's methods and will return the 
		// maximum double value contained in the data series.
		///////////////////////////////////////////////////////////
		internal object GetMaxValueDbl()
		{
			double dMax = 0.0;
			bool bFirst = true;
			object value;

			for (int i = 0; i < this.Count; ++i)
			{
				value = this.GetValueForIndex(i);
				if (value != System.DBNull.Value)
				{
					double dCurrent = CommonFunctions.ToDouble(value);

					if (bFirst)
					{
						dMax = dCurrent;
						bFirst = false;
					}
					else
					{
						if (dCurrent > dMax)
							dMax = dCurrent;
					}
				}
			}
			if (bFirst == true)
				return System.DBNull.Value;
			else
				return dMax;
		}


		///////////////////////////////////////////////////////////
		// GetMinValueDbl
		// 
		// INTERNAL USE ONLY!
		//
		// This method is used internally by the chart's methods and will return the 
		// minimum double value contained in the data series.
		///////////////////////////////////////////////////////////
		internal object GetMinValueDbl()
		{
			double dMin = 0.0;
			bool bFirst = true;
			object value;


			for (int i = 0; i < this.Count; ++i)
			{
				value = this.GetValueForIndex(i);
				if (value != System.DBNull.Value)
				{
					double dCurrent = CommonFunctions.ToDouble(value);

					if (bFirst)
					{
						dMin = dCurrent;
						bFirst = false;
					}
					else
					{
						if (dCurrent < dMin)
							dMin = dCurrent;
					}
				}
			}
			if (bFirst == true)
				return System.DBNull.Value;
			else
				return dMin;
		}

		

		///////////////////////////////////////////////////////////
		// GetParent
		// 
		// INTERNAL USE ONLY!
		//
		// This method retrieves the IRebindable parent.
		///////////////////////////////////////////////////////////
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}


		///////////////////////////////////////////////////////////
		// GetValueForIndex
		// 
		// INTERNAL USE ONLY!
		//
		// This method is used internally by the chart's methods and will return a double
		// value for the data series at the specified index. Values returned by this method 
		// depend on the empty data points value mode that is set for the data series.
		///////////////////////////////////////////////////////////
		public object GetValueForIndex(int index)
		{
			if(this.m_DataSeriesType != DataSeriesType.Double)
				throw new Exception("Only data series of type Double support this method");

			object value = this[index];

			if (value == System.DBNull.Value)
			{ 
				switch (this.m_EmptyDataPoints.m_ValueMode)
				{
					case EmptyDataPointsValueMode.Skip:
						return System.DBNull.Value;
					case EmptyDataPointsValueMode.Average:
						int i;
						bool bFound1 = false;
						bool bFound2 = false;
						double value1 = 0.0;
						double value2 = 0.0;
						int index1 = 0;
						int index2 = 0;

						for (i = index - 1; i >= 0; i--)
						{
							if (this[i] != System.DBNull.Value)
							{
								value1 = CommonFunctions.ToDouble(this[i]);
								index1 = i;
								bFound1 = true;
								break;
							}
						}

						for (i = index + 1; i < this.Count; i++)
						{
							if (this[i] != System.DBNull.Value)
							{
								value2 = CommonFunctions.ToDouble(this[i]);
								index2 = i;
								bFound2 = true;
								break;
							}
						}
						if ((bFound2 == false) && (bFound1 == false))
							return value;

						if (bFound2 == false)
						{
							if (bFound1 == true)
								return value1;									
						}
						
						if ((bFound2 == true) && (bFound1 == false))
						{	
							return value2;
						}

						double dValueDiff = value2 - value1;
						return value1 + dValueDiff * (index - index1) / (index2 - index1);
					case EmptyDataPointsValueMode.CustomValue:
						return m_EmptyDataPoints.m_dCustomValue;
					default:
						break;
				}
			}		
			return value;
		}					


		///////////////////////////////////////////////////////////
		// IsCompatibleType
		// 
		// INTERNAL USE ONLY!
		//
		// This method validates if a specified type is compatible with the data series type
		// and returns true if the type is compatible. This method is used by Add, Insert
		// and SetItem.
		///////////////////////////////////////////////////////////
		internal bool IsCompatibleType(Type t)
		{
			switch (m_DataSeriesType)
			{
				case DataSeriesType.Double:
					if (t == typeof(System.Single))
						return true;
					if (t == typeof(System.Double))
						return true;
					if (t == typeof(System.Decimal))
						return true;
					if (t == typeof(System.String))
						return true;
					if (t == typeof(System.DBNull))
						return true;
					return IsIntegerType(t);
				case DataSeriesType.Bool:
					if (t == typeof(System.Boolean))
						return true;
					if (t == typeof(System.Single))
						return true;
					if (t == typeof(System.Double))
						return true;
					if (t == typeof(System.Decimal))
						return true;
					if (t == typeof(System.String))
						return true;
					if (t == typeof(System.DBNull))
						return true;
					return IsIntegerType(t);
				case DataSeriesType.String:
					if (t == typeof(System.Single))
						return true;
					if (t == typeof(System.Double))
						return true;
					if (t == typeof(System.Decimal))
						return true;
					if (t == typeof(System.Boolean))
						return true;
					if (t == typeof(System.Char))
						return true;
					if (t == typeof(System.String))
						return true;
					if (t == typeof(System.DateTime))
						return true;
					if (t == typeof(System.TimeSpan))
						return true;
					if (t == typeof(System.DBNull))
						return true;
					return IsIntegerType(t);
				case DataSeriesType.FillEffect:
					if (t == typeof(FillEffect))
						return true;
					if (t == typeof(Color))
						return true;
					if (t == typeof(System.String))
						return true;
					if (t == typeof(System.DBNull))
						return true;
					return IsIntegerType(t);
				case DataSeriesType.LineProperties:
					if (t == typeof(LineProperties))
						return true;
					if (t == typeof(Color))
						return true;
					if (t == typeof(System.String))
						return true;
					if (t == typeof(System.DBNull))
						return true;
					return IsIntegerType(t);
				case DataSeriesType.CursorType:
					if (t == typeof(Xceed.Chart.GraphicsCore.CursorType))
					{
						return true;
					}

					if (t == typeof(System.DBNull))
						return true;

					return IsIntegerType(t);
				default:
					return false;
			}
		}


		internal bool IsIntegerType(Type t)
		{
			if ((t != typeof(Int16)) &&
				(t != typeof(Int32)) &&
				(t != typeof(Int64)) &&
				(t != typeof(System.Byte)) &&
				(t != typeof(System.SByte)) &&
				(t != typeof(System.UInt16)) &&
				(t != typeof(System.UInt32)) &&
				(t != typeof(System.UInt64)))
			{
				return false;		
			}
			return true;
		}

		
		///////////////////////////////////////////////////////////
		// RemoveSubset
		//
		// This method allows the user to remove all the values present in a given subset.
		///////////////////////////////////////////////////////////
		public void RemoveSubset(DataSeriesSubset subset)
		{
			for (int index = this.Count - 1; index >= 0; index--)
			{
				if (subset.Contains(index))
					this.RemoveAt(index);
			}
		}
		

		static internal void ReplaceDataSeries(IRebindableParent parent, ref DataSeries replacedSeries, DataSeries replaceWithSeries)
		{
			if(replaceWithSeries == null)
				throw new Exception("The null value cannot be assigned to a data series property");

			// Make sure the replaced series has the same type as the currently specified type
			if(replacedSeries.DataSeriesType != replaceWithSeries.DataSeriesType)
			{
				replaceWithSeries = (DataSeries)replaceWithSeries.Clone();
				replaceWithSeries.m_DataSeriesType = replacedSeries.DataSeriesType;
			}

			if( replaceWithSeries.Name == "" )
				replaceWithSeries.Name = replacedSeries.Name;

			replacedSeries = replaceWithSeries;

			// If there is a parent, make it a synchronized call since the series has to resync all the
			// the values even if they have the same name. This way the legend will be updated by the time the
			// paint method is called
			replaceWithSeries.UpdateBackpointers(parent);

		}

		
		///////////////////////////////////////////////////////////
		// SetParent
		// 
		// INTERNAL USE ONLY!
		//
		// This method sets the parent object of this data series (e.g. a DataSeriesCollection)
		///////////////////////////////////////////////////////////
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void SetParent(IRebindableParent parent)
		{
			m_Parent = parent;
		}


		///////////////////////////////////////////////////////////
		// SetRange
		//
		// This method overrides the base class's method and validates that the data series type
		// is compatible with the type of the specified objects to insert into the data series.
		///////////////////////////////////////////////////////////
		public override void SetRange(int index, System.Collections.ICollection c)
		{
			if (c == null)
				throw new ArgumentNullException("The specified collection cannot be a null reference");
			if (index < 0 || (index + c.Count) > this.Count)
				throw new ArgumentOutOfRangeException("index is not valid");

			IEnumerator ie = c.GetEnumerator();
			if (ie == null)
				throw new Exception("An error occured while obtaining the enumerator from the collection interface");

			ie.Reset();

			int nPos = 0;
			while(ie.MoveNext())
			{
				if (!IsCompatibleType(ie.Current.GetType()))
					throw new Exception("The enumerator contains objects incompatible with the data series type");

				base[index + nPos] = this.GetCompatibleObject(ie.Current);
				nPos++;
			}
		}


		///////////////////////////////////////////////////////////
		// Sort
		//
		// This method sorts the entire data series in the given order.
		///////////////////////////////////////////////////////////
		public void Sort(DataSeriesSortOrder order)
		{
			if (this.m_DataSeriesType != DataSeriesType.Double && this.m_DataSeriesType != DataSeriesType.String  && this.m_DataSeriesType != DataSeriesType.Bool)
				throw new Exception("Only data series of type Double, String or Bool can be sorted with the default Sort operation");

			DataSeriesCollection collection = new DataSeriesCollection();
			collection.Add(this);
			collection.Sort(order, System.Collections.Comparer.Default);	// Use default comparer for double
		}

		public void Sort(DataSeriesSortOrder order, IComparer iComparer)
		{
			DataSeriesCollection collection = new DataSeriesCollection();
			collection.Add(this);
			collection.Sort(order, iComparer);
		}


		///////////////////////////////////////////////////////////
		// UpdateBackpointers
		//
		// INTERNAL USE ONLY!
		//
		// This method is used for updating the IRebindable parent when a data series object is 
		// added to an IRebindable object.
		///////////////////////////////////////////////////////////
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void UpdateBackpointers(IRebindableParent parent)
		{
			m_Parent = parent;

			ReflectorReplicator replicator = new ReflectorReplicator();
			replicator.UpdateBackpointers(this, parent);

			if (this.m_DataSeriesType == DataSeriesType.FillEffect)
			{
				foreach(IRebindable item in this)
				{
					item.UpdateBackpointers(parent);
				}
			}
		}

		#region Public Properties

		///////////////////////////////////////////////////////////
		// ColumnName
		//
		///////////////////////////////////////////////////////////
		[DefaultValue("")]
		[Category("DataBinding")]
		[Description("Specifies the column name of the data source bound to this data series.")]
		public string ColumnName
		{
			get
			{
				return m_sColumnName;
			}
			set
			{
				m_sColumnName = value;
			}
		}


		///////////////////////////////////////////////////////////
		// DataSeriesType
		// 
		///////////////////////////////////////////////////////////
		[Category("General")]
		[Description("Determines the type of objects contained in this data series.")]
		public DataSeriesType DataSeriesType
		{
			get
			{
				return m_DataSeriesType; 
			}
		}


		///////////////////////////////////////////////////////////
		// EmptyDataPoints
		// 
		///////////////////////////////////////////////////////////
		[Category("EmptyDataPoints")]
		[Description("Controls the way in which empty data points are analized.")]
		public EmptyDataPoints EmptyDataPoints
		{
			get 
			{
				if (this.m_DataSeriesType != DataSeriesType.Double)
					new Exception("Only data series of type Double support empty data points");
				return m_EmptyDataPoints; 
			}
			set
			{
				m_EmptyDataPoints = value;
			}
		}
		
		///////////////////////////////////////////////////////////
		// IsBind
		//
		// This class is used for implementing the DataBinding capability
		// of the controls in the chart family
		///////////////////////////////////////////////////////////
		[DefaultValue(false)]
		[Category("DataBinding")]
		[Description("Specifies whether the DataBinding is enabled for this data series.")]
		public bool IsBind
		{
			get
			{
				return m_bIsBind;
			}
			set
			{
				m_bIsBind = value;
			}
		}


		///////////////////////////////////////////////////////////
		// this[index]
		// 
		///////////////////////////////////////////////////////////
		public override object this[int index]
		{
			get 
			{
				return base[index];
			}
			set
			{
				// Validate the type of the object before adding it to the DataSeries
				if (!IsCompatibleType(value.GetType()))
					throw new ArgumentException("The specified object type is not compatible with the data series type");

				base[index] = this.GetCompatibleObject(value);
			}
		}
		
		///////////////////////////////////////////////////////////
		// Name
		// 
		///////////////////////////////////////////////////////////
		[Category("General")]
		[Description("Specifies the Name of the data series.")]
		public string Name
		{
			get
			{
				return m_sName; 
			}
			set
			{
				m_sName = value;
			}
		}	


		///////////////////////////////////////////////////////////
		// ValueFormatting
		//
		///////////////////////////////////////////////////////////
		[Category("Formatting")]
		[Description("Controls the formatting of the values contained in the data series.")]
		public ValueFormatting ValueFormatting
		{
			get
			{
				return m_ValueFormat;
			}
			set
			{
				m_ValueFormat = value;
			}
		}	

		

		#endregion
	}
}
