using UnityEngine;

namespace ISeeYouModule3
{
	/// <summary>
	/// Keeps what module 3 records for its score.
	/// </summary>
	public class DataManager : MonoBehaviour
	{
		public int CompletedProductWeight;

		public void LogCompletedProductWeight(int weight)
		{
			CompletedProductWeight = weight;
		}
	}
}
