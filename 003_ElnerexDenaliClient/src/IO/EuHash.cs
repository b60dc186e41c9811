namespace Elnerex.IO.Hash
{
	using System.Security.Cryptography;

	/// <summary>
	/// Computes the hash by which binaries are cached and exchanged.
	/// </summary>
	internal interface IHashProvider
	{
		byte[] ComputeHash(byte[] data);
	}

	/// <summary>
	/// The hash of cached binaries: SHA-1, 20 bytes (40 hex characters).
	/// </summary>
	internal sealed class EuHash : IHashProvider
	{
		public byte[] ComputeHash(byte[] data)
		{
			using (SHA1 sha1 = SHA1.Create())
			{
				return sha1.ComputeHash(data);
			}
		}
	}
}
