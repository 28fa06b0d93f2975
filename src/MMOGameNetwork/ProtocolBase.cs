/*
 * Internal interfaces pairing send/receive message ids with byte-array serialization.
 */
namespace MMOGameNetwork
{
	internal interface IMessageID
	{
		short SendMsgID { get; }

		short RecvMsgID { get; }
	}

	internal interface IRecv
	{
		bool Deserialize(byte[] array);
	}

	internal interface ISend
	{
		byte[] Serialize();
	}
}
