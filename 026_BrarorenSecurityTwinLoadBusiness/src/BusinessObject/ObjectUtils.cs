using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject
{
    /// <summary>
    /// A set of utility methods to work on onjects.
    /// </summary>
    public static class ObjectUtils
    {
        /// <summary>
        /// Gets the <see cref="MemberInfo"/> object corresponding to the expression.
        /// </summary>
        /// <typeparam name="T">Type of the source class.</typeparam>
        /// <typeparam name="TValue">Type of the returned value.</typeparam>
        /// <param name="selector">The expression of the property.</param>
        /// <returns></returns>
        public static MemberInfo GetMemberInfo<T, TValue>(this Expression<Func<T, TValue>> selector)
        {
            // The parameter is already a lambda, so the LambdaExpression branch always runs and
            // unwraps to the body.
            Expression body = selector as Expression;
            if (body is LambdaExpression)
            {
                body = ((LambdaExpression)body).Body;
            }

            // Only direct method calls and member accesses are understood. A body wrapped in a
            // conversion, such as a value-type property boxed to object, has NodeType Convert and
            // throws here.
            switch (body.NodeType)
            {
                case ExpressionType.Call:
                    return ((MethodCallExpression)body).Method;

                case ExpressionType.MemberAccess:
                    return ((MemberExpression)body).Member;

                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Gets the value corresponding to a named property on the specified object.
        /// </summary>
        /// <param name="srcObj">The object to search on.</param>
        /// <param name="propertyName">The name of the property to find.</param>
        /// <returns>The value corresponding to the named property, <c>null</c> if not found.</returns>
        public static object GetPropertyValue(object srcObj, string propertyName)
        {
            // With no binding flags this finds public members only and is case-sensitive. It
            // throws AmbiguousMatchException if several properties share the name, for example
            // with an indexer overload.
            PropertyInfo property = srcObj.GetType().GetProperty(propertyName);
            if (property == null)
            {
                return null;
            }

            // The lookup is repeated by name through InvokeMember; the PropertyInfo found above
            // only serves as an existence check.
            return srcObj.GetType().InvokeMember(
                property.Name,
                BindingFlags.GetProperty,
                null,
                srcObj,
                null);
        }

        /// <summary>
        /// Gets the value corresponding to a named property on the specified object.
        /// </summary>
        /// <param name="srcObj">The object to search on.</param>
        /// <param name="propertyName">The name of the property to find.</param>
        /// <param name="ignoreCase">Whether the property name case should be taken in account or not.</param>
        /// <returns>The value corresponding to the named property, <c>null</c> if not found.</returns>
        public static object GetPropertyValue(object srcObj, string propertyName, bool ignoreCase)
        {
            // Unlike the overload without flags, this one also finds non-public and static
            // properties.
            BindingFlags bindingFlags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            bindingFlags = ignoreCase ? bindingFlags | BindingFlags.IgnoreCase : bindingFlags;
            PropertyInfo property = srcObj.GetType().GetProperty(propertyName, bindingFlags);
            if (property == null)
            {
                return null;
            }

            // InvokeMember is called with the same binding flags as the lookup, so a non-public
            // or static property found above binds here too.
            return srcObj.GetType().InvokeMember(
                property.Name,
                bindingFlags | BindingFlags.GetProperty,
                null,
                srcObj,
                null);
        }
    }
}
