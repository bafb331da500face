namespace R_MES.NG.Core.Exceptions
{
    /// <summary>
    /// A record that refers to a missing or invalid id.
    /// </summary>
    public class BrokenRecordException : RMESException
    {
        public BrokenRecordException(int id, string recordName) : base($"{recordName} kaydı bozuk: geçersiz referans {id}")
        {
        }
    }
}
