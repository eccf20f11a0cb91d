using System;
using System.Text;									// For UnicodeEncoding/UTF8Encoding
using System.Security.Cryptography;	// For all our cryptography needs
using System.IO;							// For SysMemoryStream
using System.Web;                   //Needed to Encode Cookie

namespace pelrilor.encryption
{
	/// <summary>
	/// Summary description for EncDec.
	/// </summary>
	public class EncDec
	{
		// Define the encrypt function; 'clearData' is the binary information to be encrypted, while 'Key' and 'IV' are the
		// RijndaelManaged class' secret keys. This function returns an encrypted byte array.
		public static byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)
		{
			// Create a MemoryStream that is going to accept the encrypted bytes 
			MemoryStream ms = new MemoryStream();

			// Create a symmetric algorithm; we are going to use Rijndael because it is strong and available on all platforms.
			Rijndael alg = Rijndael.Create();

			// Now set the key and the IV
			alg.Key = Key;
			alg.IV = IV;

			// Create the actual Encryption object; the stream object could have been created inline, as we don't really need to
			// access it later. This is done to provide a meaningful naming; 'cs' stands for 'CryptoStream'.
			CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);

			// Write the encrypted information
			cs.Write(clearData, 0, clearData.Length);

			// Close the crypto stream; this is required to apply the final transformations to the stream (padding)
			cs.Close();

			// Now get the encrypted array; there aren't more explanations needed :-)
			byte[] encryptedData = ms.ToArray();

			return encryptedData;
		}
		///
		/// HIGHLY SIMPLIFIED FUNCTIONS, BASED ON STRING ONLY
		///

		// Define the encrypt function; uses a password for encryption and returns the text encoded in base 64. 

		public static string Encrypt(string clearText, string Password)
		{
			// First we need to turn the input string into a byte array
			byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);

			// then, we need to turn the password into Key and IV
			// We are using salt to make it harder to guess our key
			// using a dictionary attack
			PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
			   new byte[] {0x00, 0x00, 0x00, 0x00, 0x00,
							 0x00, 0x00, 0x00, 0x00, 0x00,
							 0x00, 0x00, 0x00});

			// encrypt the data
			byte[] encryptedData = Encrypt(clearBytes, pdb.GetBytes(32), pdb.GetBytes(16));

			// finally, turn it to string
			return Convert.ToBase64String(encryptedData);
		}

		// Define the encrypt function; uses password for encryption and returns binary.
		public static byte[] Encrypt(byte[] clearData, string Password)
		{
			// create secret key
			PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
			   new byte[] {0x00, 0x00, 0x00, 0x00, 0x00,
							 0x00, 0x00, 0x00, 0x00, 0x00,
							 0x00, 0x00, 0x00});

			// encrypt the data
			return Encrypt (clearData, pdb.GetBytes(32), pdb.GetBytes(16));
		}

		// Define the encrypt function; this functions takes file names as arguments and doesn't return.
		public static void Encrypt (string fileIn, string fileOut, string Password)
		{
			// Open the files
			FileStream fsIn = new FileStream (fileIn, FileMode.Open, FileAccess.Read);
			FileStream fsOut = new FileStream (fileOut, FileMode.Create, FileAccess.Write);

			PasswordDeriveBytes pdb = new PasswordDeriveBytes (Password, 
				new byte[] {  0x00, 0x00, 0x00, 0x00, 0x00, 
								 0x00, 0x00, 0x00, 0x00, 0x00, 
								 0x00, 0x00, 0x00});


			// Create a symmetric algorithm; 
			// We are going to use Rijndael because it is strong and
			// available on all platforms.
			Rijndael alg = Rijndael.Create();

			// Now set the key and the IV
			alg.Key = pdb.GetBytes(32);
			alg.IV = pdb.GetBytes(16);

			// Create the encryption object; 
			// 'cs' stands for 'CryptoStream'
			CryptoStream cs = new CryptoStream(fsOut, alg.CreateEncryptor(), 
				CryptoStreamMode.Write);

			// read the incoming data by 4 KB chunks
			int bufferLen = 4096;
			byte[] buffer = new byte [bufferLen];
			int bytesRead;

			do
			{
				// read a chunk of data from the input file
				bytesRead = fsIn.Read (buffer, 0, bufferLen);

				// encrypt it
				cs.Write (buffer, 0, bytesRead);
			} while (bytesRead != 0);


			// close everything

			// this will also close the unrelying fsOut stream
			cs.Close();
			fsIn.Close();	
		}

		///
		/// DECRYPTION
		///

		// Define the DEcrypt function; 'cipherData' is the binary information to be decrypted, while 'Key' and 'IV' are the
		// RijndaelManaged class' secret keys. This function returns a decrypted byte array.
		public static byte[] Decrypt(byte[] cipherData, byte[] Key, byte[] IV)
		{
			// Create a MemoryStream that is going to accept the DEcrypted bytes 
			MemoryStream ms = new MemoryStream();

			// Create a symmetric algorithm; we are going to use Rijndael because it is strong and available on all platforms.
			Rijndael alg = Rijndael.Create();

			// Now set the key and the IV
			alg.Key = Key;
			alg.IV = IV;

			// Create the actual DEcryption object; the stream object could have been created inline, as we don't really need to
			// access it later. This is done to provide a meaningful naming; 'cs' stands for 'CryptoStream'.
			CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);

			// Write the DEcrypted information
			cs.Write(cipherData, 0, cipherData.Length);

			// Close the crypto stream; this is required to apply the final transformations to the stream (padding)
			cs.Close();

			// Now get the DEcrypted array; there aren't more explanations needed :-)
			byte[] DEcryptedData = ms.ToArray();

			// return 
			return DEcryptedData;
		}

		///
		/// HIGHLY SIMPLIFIED FUNCTIONS, BASED ON STRING ONLY
		///

		// Define the DEcryption function; uses a password for Decryption of text encoded in base 64 and returns the clear text. 

		public static string Decrypt(string cipherText, string Password)
		{
			// First we need to turn the input string into a byte[]
			byte[] cipherBytes = Convert.FromBase64String(cipherText);

			// Then, we need to turn the password into Key and IV
			// We are using salt to make it harder to guess our key
			// using a dictionary attack
			PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
				new byte[] {0x00, 0x00, 0x00, 0x00, 0x00, 
							  0x00, 0x00, 0x00, 0x00, 0x00, 
							  0x00, 0x00, 0x00});

			// Decrypt the data
			byte[] decryptedData = Decrypt(cipherBytes, 
				pdb.GetBytes(32), pdb.GetBytes(16));

			// Get the string from Unicode
			return System.Text.Encoding.Unicode.GetString(decryptedData);
		}

		// Define the decrypt function; uses password for decryption and returns binary.
		public static byte[] Decrypt(byte[] cipherData, string Password)
		{
			// Generate the secret key
			PasswordDeriveBytes pdb = new PasswordDeriveBytes (Password,
				  new byte[] {0x00, 0x00, 0x00, 0x00, 0x00,
								0x00, 0x00, 0x00, 0x00, 0x00,
								0x00, 0x00, 0x00});

			// decrypt and return
			return Decrypt (cipherData, 
				pdb.GetBytes(32), pdb.GetBytes(16));
		}

		// Define the DEcrypt function; this functions takes file names as arguments and doesn't return.
		public static void Decrypt(string fileIn, string fileOut, string Password)
		{
			// Open the files
			FileStream fsIn = new FileStream(fileIn, FileMode.Open, FileAccess.Read);
			FileStream fsOut = new FileStream(fileOut, FileMode.Create, FileAccess.Write);

			PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, 
				new byte[] {0x00, 0x00, 0x00, 0x00, 0x00, 
							  0x00, 0x00, 0x00, 0x00, 0x00, 
							  0x00, 0x00, 0x00});

			// Create a symmetric algorithm; 
			// We are going to use Rijndael because it is strong and
			// available on all platforms.
			Rijndael alg = Rijndael.Create();

			// Now set the key and the IV
			alg.Key = pdb.GetBytes(32);
			alg.IV = pdb.GetBytes(16);

			// Create the DEcryption object; 
			// 'cs' stands for 'CryptoStream'
			CryptoStream cs = new CryptoStream(fsOut, alg.CreateDecryptor(), 
				CryptoStreamMode.Write);

			// read the incoming data by 4 KB chunks
			int bufferLen = 4096;
			byte[] buffer = new byte [bufferLen];
			int bytesRead;

			do
			{
				// read a chunk of data from the input file
				bytesRead = fsIn.Read (buffer, 0, bufferLen);

				// put it through the DEcrypter
				cs.Write (buffer, 0, bytesRead);
			} while (bytesRead != 0);


			// close everything

			// this will also close the unrelying fsOut stream
			cs.Close();
			fsIn.Close();	
		}
				

	}
	
}
