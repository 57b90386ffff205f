using System;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// <para>Authorization Code</para>
	/// </summary>
	internal class AuthCodePrmIO
	{
		private const string RegAuthorizationCode = "AuthorizationCode";

		/// <summary>
		/// <para>Constructor</para>
		/// </summary>
		public AuthCodePrmIO()
		{
		}

		private String m_AuthorizationCode = string.Empty;
		/// <summary>
		/// Get Authorization Code
		/// </summary>
		public String AuthorizationCode
		{
			get { return m_AuthorizationCode; }
			set { m_AuthorizationCode = value; }
		}
		/// <summary>
		/// Read Authorization Code
		/// </summary>
		public void Read()
		{
			// A missing value reads as an empty string. Callers treat that as no stored code,
			// because its length is not 20.
			m_AuthorizationCode = (String)RegistryMgr.GetValue( AppMainData.RegKey_Security, RegAuthorizationCode, string.Empty );
		}
		/// <summary>
		/// Write Authorization Code
		/// </summary>
		public void Write()
		{
			RegistryMgr.SetValue( AppMainData.RegKey_Security, RegAuthorizationCode, m_AuthorizationCode );
		}
		/// <summary>
		/// Write Authorization Code
		/// </summary>
		/// <param name="inputPasscode"></param>
		public static void Write( String inputPasscode )
		{
			AuthCodePrmIO prmIO = new AuthCodePrmIO();
			// The current value is read first, then only the authorization code is replaced and
			// written back.
			prmIO.Read();
			prmIO.AuthorizationCode = inputPasscode;
			prmIO.Write();
		}
	}
}
