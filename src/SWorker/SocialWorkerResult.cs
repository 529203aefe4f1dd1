using UnityEngine;
#if UNITY_ANDROID
using MiniJSON;
#endif
namespace SWorker
{
		public enum SocialWorkerResult{
				Success,
				NotAvailable,
				Error
		}
}
