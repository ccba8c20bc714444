namespace Selmerix.DiveAssistant.PocketPC
{
	/// <summary>
	/// The dive operators of a diver.
	/// </summary>
	public class PPCOperators : LoadableObjectList
	{
		public PPCOperators(int aDiverId)
		{
			TableName = "Operators_tab";
			IdColumnName = "ID";
			OrderByColumnName = "OperatorName";
			restricted = true;
			RestrictionColumnName = "DiverId";
			RestrictionValue = aDiverId;
			Construct(aDiverId);
		}

		protected override LoadableObject CreateNewObject(int anId)
		{
			return new PPCOperator(anId, ID);
		}

		public PPCOperator getOperator(int i)
		{
			EnsureLoaded();
			return (PPCOperator)sList[i];
		}
	}
}
