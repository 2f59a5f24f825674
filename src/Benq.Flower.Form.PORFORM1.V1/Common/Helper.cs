/*
 * Holds two static utilities: CheckNumbericPrecision tests whether a nullable decimal fits a
 * maximum count of integer digits, and CreateObject builds an instance from a type name,
 * preferring a subclass of that type declared in the executing assembly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BenQGuru.GAIA.BPM.DevelopmentHelp.Org;

namespace Benq.Flower.Form.PORFORM1.V1.Common
{
    /// <summary>
    /// 工具帮助类
    /// </summary>
    public class Helper
    {
        #region 函数

        /// <summary>
        /// 检查数字精度 ,判断整数位数是否兼容
        /// </summary>
        /// <param name="value">数值</param>
        /// <param name="integer">整数位数</param>
        /// <param name="isAllowNull">是否可以为null，可以为null</param>
        /// <returns>精度不正确返回false</returns>
        public static bool CheckNumbericPrecision(decimal? value, int integer, bool isAllowNull)
        {
            // For a decimal? with no value, Equals(null) is true, so a null input is decided by
            // isAllowNull alone.
            if (value.Equals(null))
            {
                if (!isAllowNull)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            // Only digits before the '.' are counted, with any minus sign removed: -123.45 gives
            // 123, which passes for integer 3 and fails for 2.
            string[] tempParams = value.ToString().Split('.');

            string tempIntegerValue = tempParams.Length > 0 ? tempParams[0].Replace("-", "") : "";

            if (integer < tempIntegerValue.Length)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
     
        
        /// <summary>
        /// 根据类型名称创建对象
        /// </summary>
        /// <param name="typeName">类型名称</param>
        /// <returns></returns>
        public static object CreateObject(string typeName)
        {
            //动态绑定视图
            IEnumerable<Type> types = Assembly.GetExecutingAssembly().GetTypes().Where(t => t.IsSubclassOf(Type.GetType(typeName)));

            Type objType;

            // When subclasses exist, the first one GetTypes returns is used; otherwise the named
            // type itself.
            if (types != null && types.Count() > 0)
            {
                objType = types.FirstOrDefault();
            }
            else
            {
                objType = Type.GetType(typeName);
            }

            // The chosen type needs a public parameterless constructor.
            ConstructorInfo constructor = objType.GetConstructor(Type.EmptyTypes);
            return constructor.Invoke(null);
        }

        #endregion
    }
}
