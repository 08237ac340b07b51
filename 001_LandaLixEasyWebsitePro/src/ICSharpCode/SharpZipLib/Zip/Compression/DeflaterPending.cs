/*
 * Creates a PendingBuffer preset to DeflaterConstants.PENDING_BUF_SIZE, so callers need not pass a
 * size.
 */
namespace ICSharpCode.SharpZipLib.Zip.Compression
{
	public class DeflaterPending : PendingBuffer
	{
        public DeflaterPending()
            : base(DeflaterConstants.PENDING_BUF_SIZE)
		{
		}
	}
}
