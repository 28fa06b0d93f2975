// Namespaces the scripts import that hold none of the game's types.
namespace SDNetWork { }
namespace ULib { }
namespace Blue.MessageManager { }
namespace kg.Framework.GameData { }
