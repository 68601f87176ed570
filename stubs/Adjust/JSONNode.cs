// Stands in for the older SimpleJSON copy bundled in the Adjust purchase SDK (com.adjust.sdk.purchase.JSONNode): a read-only view over a SimpleJSON node.
namespace com.adjust.sdk.purchase
{
	public class JSONNode
	{
		internal readonly SimpleJSON.JSONNode node;

		internal JSONNode(SimpleJSON.JSONNode node)
		{
			this.node = node;
		}

		internal static JSONNode Wrap(SimpleJSON.JSONNode node)
		{
			if ((object)node == null) return null;
			if (node is SimpleJSON.JSONArray) return new JSONArray(node);
			return new JSONNode(node);
		}

		public static JSONNode Parse(string aJSON)
		{
			return Wrap(SimpleJSON.JSONNode.Parse(aJSON));
		}

		public JSONNode this[string aKey]
		{
			get { return Wrap(node[aKey]); }
		}

		public JSONNode this[int aIndex]
		{
			get { return Wrap(node[aIndex]); }
		}

		public string Value
		{
			get { return node.Value; }
		}

		public int Count
		{
			get { return node.Count; }
		}

		public JSONArray AsArray
		{
			get { return this as JSONArray; }
		}

		public override string ToString()
		{
			return node.ToString();
		}

		/// <summary>A missing key or index converts to null, as in SimpleJSON.</summary>
		public static implicit operator string(JSONNode d)
		{
			return (object)d == null ? null : (string)d.node;
		}
	}

	public class JSONArray : JSONNode
	{
		internal JSONArray(SimpleJSON.JSONNode node) : base(node)
		{
		}
	}
}
