namespace StarChef
{
	/// <summary>
	/// The sizes of the scenes' laid-out elements, by schema path.
	/// </summary>
	public class SCSchemaManager
	{
		private static readonly SCSchemaManager instance = new SCSchemaManager();

		public static SCSchemaManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// A list cell of the main UI (such as "main_ui/fruit_fill") is a row of 600 by 160 points.
		/// </summary>
		public Neuron.CSize GetSizeForSceneSchema(string inSchemaPath)
		{
			return new Neuron.CSize(600f, 160f);
		}
	}
}
