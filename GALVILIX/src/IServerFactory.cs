public interface IServerFactory
{ 
    /// <summary>
    /// Supplies an IServer that a client Socket can then be passed to.
    /// </summary>
    IServer GetServer();
}
