/*
 * Plain holder for three strings, an install folder and two segment settings, each starting empty
 * and read or replaced through its own get and set method; the form-copy page reads the install
 * folder from it as its copy source.
 */
using System;

namespace ConfigInfoName
{
	/// <summary>
	/// Holds the install folder and segment settings.
	/// </summary>
	public class CConfigInfo
	{
		private System.String installFld;
		private System.String segClaimsData;
		private System.String segPractice;

		public CConfigInfo()
		{
			installFld = "";
			segClaimsData = "";
			segPractice = "";
		}

		public void setInstallFld( string installFldIn )
		{
			installFld = installFldIn;
		}

		public System.String getInstallFld( )
		{
			return installFld;
		}

		public void setSegPractice( string segPracticeIn )
		{
			segPractice = segPracticeIn;
		}

		public System.String getSegPractice( )
		{
			return segPractice;
		}

		public void setSegClaimsData( string segClaimsDataIn )
		{
			segClaimsData = segClaimsDataIn;
		}

		public System.String getSegClaimsData( )
		{
			return segClaimsData;
		}
	}
}
