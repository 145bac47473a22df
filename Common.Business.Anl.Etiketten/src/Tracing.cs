/*
 * Provides one shared TraceSource, named after this assembly, for error tracing.
 */
namespace Common.Business.Anl.Etiketten
{
  using System.Diagnostics;
  using System.Reflection;

  internal static class Tracing
  {
    internal static TraceSource Trace = new TraceSource(Assembly.GetExecutingAssembly().GetName().Name);
  }
}
