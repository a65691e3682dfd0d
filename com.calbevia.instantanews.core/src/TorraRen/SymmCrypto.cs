using System.Text;//Encoding
using System.IO;//MemoryStream,StreamReader
using System.Security.Cryptography;//SymmetricAlgorithm,ICryptoTransform,CryptoStream

namespace TorraRen
{
	/// <summary>
	/// SymmCrypto 对称加密封装：加密和解密都使用同一个密匙（Key），
	///           初始化向量（IV）取自 Key。
	/// </summary>
	public class SymmCrypto
	{
		public enum SymmProvEnum : int{ DES, RC2, Rijndael }
		
		private SymmetricAlgorithm  mobjCryptoService;
		
		#region "构造函数"
		public SymmCrypto(SymmCrypto.SymmProvEnum NetSelected)
		{
			switch (NetSelected)
			{
				case SymmProvEnum.DES:
					mobjCryptoService = new System.Security.Cryptography.DESCryptoServiceProvider();
					break;
				case SymmProvEnum.RC2:
					mobjCryptoService = new System.Security.Cryptography.RC2CryptoServiceProvider();
					break;
				case SymmProvEnum.Rijndael:
					mobjCryptoService = new System.Security.Cryptography.RijndaelManaged();
					break;
			}
		}
		public SymmCrypto(SymmetricAlgorithm ServiceProvider)
		{
			mobjCryptoService = ServiceProvider;
		}
		#endregion
		
		#region "private成员方法"
		///	由于.NET加解密相应的Key和IV均为ByteArray，需要把字符串转成需要的Byte数组，
		/// 长度不够的补空格，超过最大长度的截断。
		private byte[] GetLegalKey(string Key)
		{
			string sTemp;
			if (mobjCryptoService.LegalKeySizes.Length > 0)
			{	//Key长度
				int lessSize = 0, moreSize = mobjCryptoService.LegalKeySizes[0].MinSize;
				// key sizes are in bits
				while (Key.Length*8 > moreSize && moreSize < mobjCryptoService.LegalKeySizes[0].MaxSize)
				{
					lessSize = moreSize;
					moreSize += mobjCryptoService.LegalKeySizes[0].SkipSize;
				}
				sTemp = Key.PadRight(moreSize/8, ' ').Substring(0, moreSize/8);
			}
			else
				sTemp = Key;
				//Convert the secret key to byte array
			return ASCIIEncoding.ASCII.GetBytes(sTemp);
		}
		///	IV 取自 Key，按算法的块大小截取，长度不够的补空格。
		private byte[] GetLegalIV(byte[] btKey)
		{
			byte[] btIV = new byte[mobjCryptoService.BlockSize/8];
			for (int i = 0; i < btIV.Length; i++)
				btIV[i] = i < btKey.Length ? btKey[i] : (byte)' ';
			return btIV;
		}
		#endregion
		
		////// 加密
		/// <param name="Source">明文</param>
		/// <param name="Key">密钥</param>
		public string Encrypting(string Source,string Key)
		{
			//明文投射成流对象
			byte[] bytIn			= Encoding.UTF8.GetBytes(Source);
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			//Key和IV均为ByteArray
			byte[] btKey			= GetLegalKey(Key);
			//Set the secret key for the algorithm
			mobjCryptoService.Key	= btKey;
			mobjCryptoService.IV	= GetLegalIV(btKey);
			
			//Create the encryptor
			System.Security.Cryptography.ICryptoTransform ic  = mobjCryptoService.CreateEncryptor();
			// Define cryptographic stream (always use Write mode for encryption)
			System.Security.Cryptography.CryptoStream cs	 = new System.Security.Cryptography.CryptoStream(ms,
				ic,System.Security.Cryptography.CryptoStreamMode.Write);
			//写入到被真正加密得  Buf
			cs.Write(bytIn,0,bytIn.Length);
			cs.FlushFinalBlock();//加密写入残留量
			// Get encrypted array of bytes
			byte[] bytOut			= ms.GetBuffer(); 
		
			int nSize = (int)ms.Length;
			//返回加密过的
			return System.Convert.ToBase64String(bytOut,0,nSize);
		}
		////// 解密
		/// <param name="Source">密文</param>
		/// <param name="Key">密钥</param>
		public string Decrypting(string Source,string Key)
		{
			try
			{
				byte[] bytIn			= System.Convert.FromBase64String(Source);
				System.IO.MemoryStream ms = new System.IO.MemoryStream(bytIn,0,bytIn.Length);
			
				//Key和IV均为ByteArray
				byte[] btKey			= GetLegalKey(Key);
				//Set the secret key for the algorithm
				mobjCryptoService.Key	= btKey;
				mobjCryptoService.IV	= GetLegalIV(btKey);

				//Create the decryptor
				System.Security.Cryptography.ICryptoTransform ic  = mobjCryptoService.CreateDecryptor();
				System.Security.Cryptography.CryptoStream cs  = new System.Security.Cryptography.CryptoStream(ms,
					ic,System.Security.Cryptography.CryptoStreamMode.Read);

				System.IO.StreamReader sr  = new System.IO.StreamReader(cs);
				return sr.ReadToEnd();
			}
			catch 
			{return "";}
		}
	}
}
