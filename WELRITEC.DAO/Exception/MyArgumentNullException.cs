namespace WELRITEC.Exception
{
	/// <summary>
	/// Thrown by ParameterChecker when a DAO argument is null; carries the parameter's name.
	/// </summary>
	public class MyArgumentNullException : System.ArgumentNullException
	{
		public MyArgumentNullException(string paramName) : base(paramName)
		{
		}
	}
}
