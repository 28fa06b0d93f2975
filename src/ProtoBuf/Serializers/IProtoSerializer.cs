/*
 * Internal serializer contracts: a proxy exposes its IProtoSerializer, and type serializers add
 * instance creation from a ProtoReader plus callbacks per TypeModel.CallbackType.
 */
using ProtoBuf.Meta;

namespace ProtoBuf.Serializers
{
    internal interface ISerializerProxy
    {
        IProtoSerializer Serializer { get; }
    }
    internal interface IProtoTypeSerializer : IProtoSerializer
    {
        bool HasCallbacks(TypeModel.CallbackType callbackType);
        bool CanCreateInstance();
        object CreateInstance(ProtoReader source);
        void Callback(object value, TypeModel.CallbackType callbackType, SerializationContext context);
    }
}
