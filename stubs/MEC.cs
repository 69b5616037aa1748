// Stand-in for the MEC coroutine asset: PassengerGet.cs only imports its namespace.
namespace MEC { }
