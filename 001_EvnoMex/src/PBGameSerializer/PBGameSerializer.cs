using System;
using System.IO;
using ProtoBuf.Meta;

namespace PBGameSerializer
{
	/// <summary>
	/// Reads and writes the PBGame contracts (the player's save) through a protobuf-net runtime
	/// model, which builds each contract's serializer from its attributes on first use. The model
	/// keeps DateTime.Kind, so a saved date reads back as the same DateTime.
	/// </summary>
	public class PBGameSerializer
	{
		private static readonly RuntimeTypeModel model = CreateModel();

		private static RuntimeTypeModel CreateModel()
		{
			RuntimeTypeModel m = RuntimeTypeModel.Create();
			m.IncludeDateTimeKind = true;
			return m;
		}

		public void Serialize(Stream dest, object value)
		{
			model.Serialize(dest, value);
		}

		/// <summary>
		/// Reads a message of the given type; value, when not null, is merged into instead.
		/// </summary>
		public object Deserialize(Stream source, object value, Type type)
		{
			return model.Deserialize(source, value, type);
		}
	}
}
