using System;


namespace JetBrains.Annotations
{
  /// <summary>
  ///   Indicates that the value of the marked element could be <c>null</c> sometimes,
  ///   so checking for <c>null</c> is required before its usage.
  /// </summary>
  /// <example><code>
  /// [CanBeNull] public object Test() { return null; }
  /// public void UseTest() {
  ///   var fModel = Test();
  ///   if (fModel != null) {
  ///     var s = fModel.ToString();
  ///   }
  /// }
  /// </code></example>
  [AttributeUsage (
     AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event |
     AttributeTargets.Parameter | AttributeTargets.Delegate)]
  internal sealed class CanBeNullAttribute : Attribute { }
}
