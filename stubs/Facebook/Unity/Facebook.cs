// Stand-in for the rest of the Facebook SDK that AsyncRequestString calls: the component factory,
// the HTTP method, the callback type and the graph result.
using UnityEngine;

namespace Facebook.Unity
{
	public enum HttpMethod
	{
		GET,
		POST,
		DELETE
	}

	public delegate void FacebookDelegate<T>(T result);

	public interface IGraphResult
	{
		string RawResult { get; }
		string Error { get; }
	}

	internal class GraphResult : IGraphResult
	{
		internal GraphResult(WWW result)
		{
			this.RawResult = result.text;
			this.Error = result.error;
		}

		public string RawResult { get; private set; }
		public string Error { get; private set; }
	}

	internal static class Constants
	{
		public const string GraphApiUserAgent = "FBGraphRequest/stand-in";
	}

	internal static class ComponentFactory
	{
		static GameObject facebookGameObject;

		/// <summary>Adds the component to one GameObject kept for the SDK's components.</summary>
		public static T AddComponent<T>() where T : MonoBehaviour, new()
		{
			if (!facebookGameObject)
			{
				facebookGameObject = new GameObject("UnityFacebookSDKPlugin");
			}
			return facebookGameObject.AddComponent<T>();
		}
	}
}
