/*
 * Declares two structs of the same shape in separate namespaces, each a name plus a Direction
 * (ASC, DESC) and a Target. Only the Components.Public Direction also has none.
 */
namespace Components.Public
{
	public struct ReverserInfo//struct
	{
		public enum Target{	CUSTOMER, FORM, FIELD, SERVER	}
		public enum Direction{ ASC, DESC, none}
		public string name;
		public ReverserInfo.Direction direction;
		public ReverserInfo.Target target;
	}
}
namespace Components
{
	public struct ReverserInfo//struct
	{
		public enum Target{	CUSTOMER, FORM, FIELD, SERVER	}
		public enum Direction{ ASC, DESC}
		public string name;
		public ReverserInfo.Direction direction;
		public ReverserInfo.Target target;
	}
}
