// Namespaces that files import without using a type from them (LoadableMapTypes is only aliased).

namespace Assets.Scripts.Services.ConfigProvider.Interfaces
{
}

namespace Game
{
}

namespace RalraNia
{
}

namespace ZenbeTec
{
}

namespace Singleton
{
}

namespace PBConfig.Localization
{
}

namespace MWCommon.Map.WorldMap
{
	public enum LoadableMapTypes
	{
	}
}
