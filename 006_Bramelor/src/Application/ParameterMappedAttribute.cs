using System;

namespace Bramelor.Application
{
    /// <summary>
    /// Marks a data-access parameter with the row column that feeds it. A null or empty field
    /// leaves the parameter null. (DataWorker.cs declares the same class; while that file is out of
    /// the build this one stands for it, and goes when it comes in.)
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public class ParameterMappedAttribute : Attribute
    {
        public readonly string Field;

        public ParameterMappedAttribute(string field)
        {
            Field = field;
        }
    }
}
