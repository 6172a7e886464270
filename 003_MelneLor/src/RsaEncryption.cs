using System.Security.Cryptography;

public class RsaEncryption
{
	#region private members    
	private string m_publicKey; 
	private string m_privateKey;    
	#endregion

	#region Constructor and Destructor
	/// <summary>
	/// creates an encrypting object generating public / private constants
	/// </summary>
	public RsaEncryption ()
	{
		// Makes a fresh key pair each time; only this constructor keeps a private key, which
		// DecryptString needs.
		RSACryptoServiceProvider cryptoServiceProvider=
			new RSACryptoServiceProvider();
		m_publicKey = cryptoServiceProvider.ToXmlString (false);
		m_privateKey = cryptoServiceProvider.ToXmlString (true);
	}

	/// <summary>
	/// creates an encrypting object from a given public key
	/// </summary>
	/// <param name="publicKey"></param> 
	public RsaEncryption (string publicKey)
	{
		m_publicKey = publicKey;
	}
	#endregion

	#region key process methods
	/// <summary>
	/// Encrypts data using PKC with public key from the object
	/// </summary>
	/// <param name="plaintext">data source to be encrypted</param>
	/// <returns></returns>
	public byte[] EncryptString (byte[] plaintext)
	{
		// false selects PKCS#1 v1.5 padding, limiting plaintext to key bytes minus 11: 117 bytes
		// for a 1024-bit key.
		RSACryptoServiceProvider rsa = new RSACryptoServiceProvider ();
		rsa.FromXmlString (m_publicKey);
		return rsa.Encrypt (plaintext, false);
	}

	/// <summary>
	/// decrypts data using PKC with private key from the object
	/// </summary>
	/// <param name="ciphertext">data source to be decrypted</param>
	/// <returns></returns>
	public byte[] DecryptString (byte[] ciphertext)
	{
		// Must use the same padding flag as EncryptString.
		RSACryptoServiceProvider rsa=new RSACryptoServiceProvider ();
		rsa.FromXmlString (m_privateKey);         
		return rsa.Decrypt (ciphertext, false);
	}

	/// <summary>
	/// XML as produced by ToXmlString, usable with the one-argument constructor.
	/// </summary>
	public string PublicKey
	{
		get
		{
			return m_publicKey;
		}
	}
	#endregion
}
