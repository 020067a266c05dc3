/*
 * Turns a stored license code into a License after checking its signature. A fixed prefix is put
 * in front of the text, and the whole is Base64-decoded and inflated. The last 40 bytes are taken
 * as a DSA signature over the rest. The rest is read as the UTF-8 '#' text that License.Parse
 * splits.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.IO.Compression;

namespace BcfEditor.Core;

public class LicenseParser {
	private static string publicKey = "<DSAKeyValue><P>xVEsDMFDFVBC8QJ3RFvpRIQo4Y+BDL9JJZ27VSwFiwSreBHY38pjfQqZfAstT2KgvS+9NuFDs7fWVUjYYvBqRF6cU/nli365Rts94SJn5vLUk4a2+07d2/6vY3a/VZbMko2Cp3IukVFLuouYcfoUtSEEWAYwvuAZ9FY4j/Qn8B8=</P><Q>rfUbLqY0YKxnMFLTYVnWrKBVTe0=</Q><G>LCpXsNgBhvnJeczUSv/MdymUfPC9/r9Uc5IlWXQO4dwMPZDmeM9VKpwrLZn5S3hwXUQtc2AlYVEp6L1YKE8To0/SbPYuFTzi73mjxjA6P8PH5RJARoWasaMqPLHOiGmllmKG4FiVMv2HuOEsf44OHMS6LbVvo04RIdZfU4zT1z8=</G><Y>AcnQDwpx1crcVnuXY2T+YzSOZ3s9IQ9Gua+pkyz/Vu+dP03C+jkhodYa996mK22jKKgMFXTbZwIl3QeLc8SMybMLj278Al0B1VioTvvUWOXPmRfR2Lno75oqjN/y88lorD4FX8OVZ/++E34whc/czqdGa3YXn5OPJSdOySReVSA=</Y><Seed>YN1uyAO+plApmwPgpmJ3fl4a1Mo=</Seed><PgenCounter>xw==</PgenCounter></DSAKeyValue>";

	public static License Parse(string licenseText) {

		License license;
		try {
			byte[] fileData;
			// Decompressed output beyond 10000 bytes is not read.
			using (DeflateStream compressionStream = new DeflateStream(new MemoryStream(Convert.FromBase64String("7b0HYBhJscLdF21Ik06H7CxT1TMfMYXqXkQGsABI4IWFxetN1M9iZxTxsriUtlTZPR7jYzBH2W27295738051rqsmyj9R20XE/aw/h9zPkHCkOmXBqiTpwKJlklmA525Ix7h" + licenseText)), CompressionMode.Decompress))
			using (var decompressedStream = new BinaryReader(compressionStream))
				fileData = decompressedStream.ReadBytes(10000);

			byte[] sign = new byte[40];
			// Fewer than 40 decompressed bytes gives a negative array length, which throws and
			// surfaces as the invalid code error.
			byte[] data = new byte[fileData.Length - 40];
			Array.Copy(fileData, data, fileData.Length - 40);
			Array.Copy(fileData, data.Length, sign, 0, 40);

			var dsa = new DSACryptoServiceProvider();
			dsa.FromXmlString(publicKey);
            if (!dsa.VerifyData(data, sign))
                throw new Exception();
			license = License.Parse(Encoding.UTF8.GetString(data));

        }
		catch {
			// Every failure (decoding, decompression, signature or field parsing) comes out as
			// this one message.
			throw new Exception("invalid license code");
		}
		return license;
	}
}
