/*
 * Builds script wrappers for the parts of a flow-document table: table, column, row group, row and
 * cell. Each Create wraps a new element in a V8ObjectImp, runs generic helper constructors over
 * it, then adds its own properties. Child collections are exposed as list or collection
 * properties, giving script the path table.rowGroups, then rows, then cells, then blocks,
 * alongside table.columns. Cells also map flow direction, padding, border brush and column span.
 */
using System;
using valratia.plugin.net.bridge.UI.Property;
using System.Windows.Documents;
using System.Windows;

namespace valratia.plugin.net.bridge.UI
{
	public class WPFTable
	{

		public static V8ObjectImp Create(V8 v8){			

			Table table = new Table();
			V8ObjectImp obj = new V8ObjectImp (v8,table);

			new WPFContentElement<Table> (obj, table,v8);
			new WPFBlock<Table> (obj, table,v8);
			new WPFTextElement<Table> (obj, table,v8);
			new WPFFrameworkContentElement<Table> (obj, table,v8);

			obj.Property ("cellSpacing",
				() => {
					return table.CellSpacing;
				},
				(s) => {
					table.CellSpacing = Convert.ToDouble(s);
				});


			Property.List<TableColumn>.Attach (obj, table.Columns, "columns",v8);
			Property.List<TableRowGroup>.Attach (obj, table.RowGroups, "rowGroups",v8);

			return obj;
		}
	}

	public class WPFTableColumn
	{

		public static V8ObjectImp Create(V8 v8){			

			TableColumn column = new TableColumn();
			V8ObjectImp obj = new V8ObjectImp (v8,column);

			new WPFContentElement<TableColumn> (obj, column,v8);
			new WPFFrameworkContentElement<TableColumn> (obj, column,v8);

			// One converter is made per column and reused by every later width write through the
			// setter closure.
			GridLengthConverter conv = new GridLengthConverter ();
			obj.Property ("width",
				() => {
					// Only the numeric part is read back, so a width written as "2*" reads as 2
					// and its star unit is not reported.
					return column.Width.Value;
				},
				w =>{
				
					column.Width = (GridLength)conv.ConvertFrom(w);
				});


			return obj;
		}
	}

	public class WPFTableRowGroup
	{

		public static V8ObjectImp Create(V8 v8){			

			TableRowGroup rowGroup = new TableRowGroup();
			V8ObjectImp obj = new V8ObjectImp (v8,rowGroup);

			new WPFContentElement<TableRowGroup> (obj, rowGroup,v8);
			new WPFTextElement<TableRowGroup> (obj, rowGroup,v8);
			new WPFFrameworkContentElement<TableRowGroup> (obj, rowGroup,v8);


			Property.List<TableRow>.Attach (obj, rowGroup.Rows, "rows",v8);


			return obj;
		}
	}
	public class WPFTableRow
	{

		public static V8ObjectImp Create(V8 v8){			

			TableRow row = new TableRow();
			V8ObjectImp obj = new V8ObjectImp (v8,row);

			new WPFContentElement<TableRow> (obj, row,v8);
			new WPFTextElement<TableRow> (obj, row,v8);
			new WPFFrameworkContentElement<TableRow> (obj, row,v8);

			Property.List<TableCell>.Attach (obj, row.Cells, "cells",v8);


			return obj;
		}
	}
	public class WPFTableCell
	{

		public static V8ObjectImp Create(V8 v8){			

			TableCell cell = new TableCell();
			V8ObjectImp obj = new V8ObjectImp (v8,cell);

			new WPFContentElement<TableCell> (obj, cell,v8);
			new WPFTextElement<TableCell> (obj, cell,v8);
			new WPFFrameworkContentElement<TableCell> (obj, cell,v8);


			Property.Collection<Block>.Attach (obj, cell.Blocks, "blocks",v8);



			obj.Property ("flowDirection",
				() => {
			
				// Reads map the two directions to the same strings the setter accepts, so a value
				// that is read can be written back.
				switch(cell.FlowDirection){

					case System.Windows.FlowDirection.LeftToRight:
								
						return "leftToRight";

					case System.Windows.FlowDirection.RightToLeft:
								
						return "rightToLeft";
					
					default:
						return "unknown";
				}
			}, 
				(f) => {
					// Only the exact strings "leftToRight" and "rightToLeft" match; any other
					// value leaves the direction unchanged.
					switch (f.ToString ()) {
						case "leftToRight":
							cell.FlowDirection = System.Windows.FlowDirection.LeftToRight;
							break;

						case "rightToLeft":
							cell.FlowDirection = System.Windows.FlowDirection.RightToLeft;
							break;

					}
				});



			Property.Thickness.Attach (obj, new Accessor<System.Windows.Thickness>(cell, "Padding"), "padding",v8);

			obj.Property ("borderBrush",
				() => {
					return WPFBrush.MakeBrush(cell.BorderBrush,v8);
				},
				(b) => {
					cell.BorderBrush = WPFBrush.MakeBrush(b);
				});




			obj.Property ("columnSpan",
				() => {
					return cell.ColumnSpan;
				},
				(s) => {
					// Convert.ToInt32 rounds a fractional value, so 2.6 gives a span of 3.
					cell.ColumnSpan = Convert.ToInt32(s);
				});

			return obj;
		}
	}
}
