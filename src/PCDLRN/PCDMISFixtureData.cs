/*
 * Owns a native .dat-file reader built for one directory and forwards each fixture-data call to
 * it. GetNext walks the reader's entries from a given index, and Dispose deletes the reader.
 */
using System;
using CytaVik.Toolkit.Fixturing;

namespace PCDLRN
{
	internal class PCDMISFixtureData : IFixtureData, System.IDisposable
	{
		private unsafe ReadWriteDatFile* datFile;

		/// <summary>
		/// Creates the native reader of the fixture .dat files in the directory.
		/// </summary>
		public unsafe PCDMISFixtureData(string i_Directory)
		{
			datFile = Module1.NewReadWriteDatFile(i_Directory);
		}

		public virtual unsafe void Initialize()
		{
			Module1.InitializeDatFile(datFile);
		}

		public virtual unsafe bool ParseSystemDatFile()
		{
			return Module1.ParseSystemDatFile(datFile);
		}

		public virtual unsafe void ParseUserDatFile()
		{
			Module1.ParseUserDatFile(datFile);
		}

		public virtual unsafe int GetNext(int index)
		{
			return Module1.GetNextDatFileEntry(datFile, index);
		}

		private unsafe void ReleaseDatFile()
		{
			if ((IntPtr)datFile != IntPtr.Zero)
			{
				// The pointer is cleared after deletion, so a second Dispose skips the delete.
				Module1.DeleteReadWriteDatFile(datFile, 1u);
			}
			datFile = null;
		}


		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				ReleaseDatFile();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
