/*
 * Keeps one SQL Server connection and runs a single-statement transaction through it, with its
 * open state held in slot 0 of Connected. Open must succeed first: ReadVariable returns -1 without
 * touching the database while that slot is 0, and Close clears it whatever happens.
 */
namespace SolviRex
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Drawing.Drawing2D;

  	using System.Data.SqlClient;


	public class ControllerSQL { 
	
		// ----------------------------------
		// Data
		// ----------------------------------

		public int[] Connected;
		public string[] ConnectionName;
		private SqlConnection SQLCon = new SqlConnection();

		// ------------------------------------
		// Constructor
		// ------------------------------------
		public ControllerSQL()
		{

			// Eight status slots and names start as 0 and "None". The methods below only read or
			// write Connected[0], and the Device argument is never used.
			Connected = new int[8];
			ConnectionName = new String[8];

			for( int i = 0; i < 8; i++ )
			{
				Connected[i] = 0;
				ConnectionName[i] = "None";
			}

		}


		// --------------------------------
		//   Open Connection
		// --------------------------------
		public bool Open( int Device ) {
			bool ok;

			// If the connection is already open, return at once so Open is not called twice on the
			// same SqlConnection.
			if( Connected[0] == 1 )
				return true;

			try
			{
				SQLCon.ConnectionString = "Extended Properties=Excel 8.0 ; Integrated Security=SSPI ; Database=C:\\Temp\\TestMe.xls ; Server=Local";
				SQLCon.Open();
				ok = true;
			}
			catch
			{
				// A failure in either setting the fixed connection string or opening it ends here
				// and leaves the flag at 0.
				ok = false;
			}
			
			if( ok )
				Connected[0] = 1;
			else
				Connected[0] = 0;

			return ok;

		}

		// --------------------------------
		//   Close
		// --------------------------------
		public bool Close( int Device ) {
			bool ok;

			try
			{
				SQLCon.Close();
				ok = true;
			}
			catch
			{
				ok = false;
			}

			// The flag is cleared even when Close throws, so a later Open tries again.
			Connected[0] = 0;


			return ok;

		}

		// ----------------------------------------
		// Read Variable
		// ---------------------------------------
		public int ReadVariable( int Device, int VarType, int VarNum, string Query, out double Value )
		{
		
			bool ok = false;
			double Ret = 0;

			if( Connected[0] == 0 )
			{
				Value = 0;
				return -1;
			}

			SqlCommand cmd = SQLCon.CreateCommand();

			// The command joins a ReadCommitted transaction, so if execution fails Commit is
			// skipped and disposing the transaction drops the uncommitted insert.
			SqlTransaction t = SQLCon.BeginTransaction(System.Data.IsolationLevel.ReadCommitted, "SampleTransaction");
                  cmd.Connection = SQLCon;
		      cmd.Transaction = t;


		   try
		   {
		      cmd.CommandText = "Insert into Region (RegionID, RegionDescription) VALUES (100, 'Description')"; 
		      cmd.ExecuteNonQuery();
		      t.Commit();
		      ok = true;
			}
			catch
			{
				ok = false;
			}
			t.Dispose();	// rolls back what was not committed
			cmd.Dispose();

			if( ok )
			{
             // Ret keeps its initial 0, so success gives Value 0 and return code 0.
             Value = Ret;

             return 0;   // Ok
         }
         else
         {
				Value = 0;
				return -1;	// Bad return
			}
		}


	}




}
