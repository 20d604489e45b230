// Namespaces of the shared library that files import without using a type from them.

namespace MinoVo.Messaging.Pub
{
}

namespace MinoVo.AssetBundleSystem
{
}

namespace MinoVoNative.PBConfig
{
}

namespace MinoVoNative.PBGame
{
}
