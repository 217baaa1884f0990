/*
 * Loads scenario rows in file order into a list, so list index i is row i and equals
 * CIBResumeData.id. init clears any earlier list.
 */
using System.Collections.Generic;

public class CIBResumeDataManager
{
	List<CIBResumeData> resumes = new List<CIBResumeData>() ;

	public void init( string csvtext )
	{
		csv.CCSVReader reader = new csv.CCSVReader() ;
		reader.load_csv( csvtext ) ;
		resumes.Clear() ;
		for( int i = 0 ; i < reader.num_row() ; i++ )
		{
			resumes.Add( new CIBResumeData( reader, i ) ) ;
		}
	}

	public int num_resume() { return resumes.Count ; }
	/// <summary>
	/// An index outside 0..num_resume() - 1 throws, as List indexing does.
	/// </summary>
	public CIBResumeData resume( int index ) { return resumes[index] ; }
}
