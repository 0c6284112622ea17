namespace CyleRia.User
{
	/// <summary>
	/// An add-on that can be bought for the account's plan.
	/// </summary>
	public class Addon
	{
		public Addon(string planCode, string name)
		{
			PlanCode = planCode;
			Name = name;
		}

		public string PlanCode { get; }

		public string Name { get; }
	}
}
