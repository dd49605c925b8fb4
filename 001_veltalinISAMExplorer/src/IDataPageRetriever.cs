using System.Data;
using System.Windows.Forms;
using TorraTra.VeltalinDb;

namespace veltalinISAMExplorer {
	/// <summary>
	/// Required interface for offering pages of data to the grid of rows
	/// </summary>
	public interface IDataPageRetriever {
		/// <summary>
		/// Return a native veltaLin resultset as a Datatable per the request
		/// </summary>
		DataTable SupplyPageOfData( long lowerPageBoundary, int rowsPerPage, bool forward, ref CTException ex);

		/// <summary>
		/// Set the default table index
		/// </summary>
		/// <param name="IndexName">the name of the table index from the Table's Indexes collection</param>
		void SetDefaultIndex(string IndexName);

		/// <summary>
		/// Save the changed record
		/// </summary>
		/// <param name="row"></param>
		/// <param name="grid"></param>
		/// <returns></returns>
		DialogResult SaveRecord(DataRow row, DataGridView grid);
		/// <summary>
		/// Insert the row as a new record; returns a DialogResult like SaveRecord, so callers can
		/// handle adding and saving alike.
		/// </summary>
		DialogResult AddRecord( DataRow row, DataGridView grid ) ;
		/// <summary>
		/// Remove the record represented in the row
		/// </summary>
		/// <param name="row">corresponding DATAROW representing the actual veltaLin data</param>
		/// <param name="newRecord">true if a new virgin record</param>
		/// <returns></returns>
		DialogResult RemoveRow( DataRow row, bool newRecord );
	}
}
