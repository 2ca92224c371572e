/*
 * Converts a string into a requested type and reports failure instead of throwing. The three
 * generic overloads pass typeof(T) to TryParse(Type, string, out object), which does the work.
 * They differ only in what they return on failure: default(T), a fallback the caller supplies, or
 * false with default(T) in the out argument. The core method unwraps Nullable<T>, handles enums
 * and Guid in their own branches, and switches on TypeCode for string, Boolean, the numeric types
 * and DateTime. Any other target type fails.
 */
using System;

namespace QuanoMex.Passport.Client
{
    /// <summary>
    /// 字符转换器
    /// </summary>
    internal static class StringConverter
    {
        /// <summary>
        /// 将字符串值转换为制定的类型,转换失败将使用该类型的默认值填充
        /// </summary>
        public static T TryParse<T>(string value)
        {
            // Same as passing default(T) as the fallback, so a failed int conversion gives 0 and a
            // failed int? conversion gives null.
            return TryParse(value, default(T));
        }
        /// <summary>
        /// 将字符串值转换为制定的类型
        /// </summary>
        /// <param name="defaultValue">转换失败时替代的默认值</param>
        public static T TryParse<T>(string value, T defaultValue)
        {
            object result;
            // For T = int? the core method parses as int and returns a boxed int, and the (T) cast
            // unboxes it into int?. For example, "5" gives 5 and "abc" gives defaultValue.
            if (TryParse(typeof(T), value, out result))
                return ((T)result);
            return defaultValue;
        }
        /// <summary>
        /// 将字符串值转换为制定的类型
        /// </summary>
        public static bool TryParse<T>(string value, out T result)
        {
            object tResult;
            if (TryParse(typeof(T), value, out tResult))
            {
                result = (T)tResult;
                return true;
            }
            // An out argument must be assigned on every return path, so a failure sets default(T)
            // before returning false.
            result = default(T);
            return false;
        }

        /// <summary>
        /// 将字符串值转换为制定的类型
        /// </summary>
        public static bool TryParse(Type type, string value, out object result)
        {
            // A null string fails for every target type, string included. An empty string still
            // converts to string and is returned as it is.
            if (value == null)
            {
                result = null;
                return false;
            }

            bool converted = false;
            object tResult = null;

            // Nullable<T> is a generic type of its own, so int? is swapped for int here and parsed
            // like int. The generic callers then cast the boxed int back to the nullable type.
            bool isNullable = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>);
            if (isNullable)
            {
                type = type.GetGenericArguments()[0];
            }

            // Enums must be tested before the TypeCode switch. Type.GetTypeCode on an enum gives
            // its underlying integer code, so an enum would otherwise take a numeric case and come
            // back as a plain number.
            if (type.IsEnum)
            {
                try
                {
                    // Parsing ignores case and also accepts numeric text. An unknown name or empty
                    // text throws ArgumentException and an out-of-range number throws
                    // OverflowException; both are caught, so converted stays false.
                    tResult = Enum.Parse(type, value, true);
                    converted = true;
                }
                catch (ArgumentException) { }
                catch (OverflowException) { }
            }
            else if (type == typeof(Guid))
            {
                // Guid reports TypeCode.Object, so the switch below has no case for it and it
                // needs this branch.
                Guid _guid;
                converted = Guid.TryParse(value, out _guid);
                if (converted)
                    tResult = _guid;
            }
            else
            {
                bool _bool;
                byte _byte;
                decimal _decimal;
                double _double;
                short _int16;
                int _int32;
                long _int64;
                sbyte _sbyte;
                float _single;
                ushort _uint16;
                uint _uint32;
                ulong _uint64;
                DateTime _dateTime;

                // Each case uses that type's own TryParse. These follow the current culture where
                // it applies and fail on overflow, as "256" does for byte. A code with no case,
                // such as Char or Object, leaves converted false and tResult null.
                TypeCode typeCode = Type.GetTypeCode(type);
                switch (typeCode)
                {
                    case TypeCode.String:
                        tResult = value;
                        converted = true;
                        break;

                    case TypeCode.Boolean:
                        converted = bool.TryParse(value, out _bool);
                        if (converted)
                            tResult = _bool;
                        break;

                    case TypeCode.Byte:
                        converted = byte.TryParse(value, out _byte);
                        if (converted)
                            tResult = _byte;
                        break;

                    case TypeCode.Decimal:
                        converted = decimal.TryParse(value, out _decimal);
                        if (converted)
                            tResult = _decimal;
                        break;

                    case TypeCode.Double:
                        converted = double.TryParse(value, out _double);
                        if (converted)
                            tResult = _double;
                        break;

                    case TypeCode.Int16:
                        converted = Int16.TryParse(value, out _int16);
                        if (converted)
                            tResult = _int16;
                        break;

                    case TypeCode.Int32:
                        converted = Int32.TryParse(value, out _int32);
                        if (converted)
                            tResult = _int32;
                        break;

                    case TypeCode.Int64:
                        converted = Int64.TryParse(value, out _int64);
                        if (converted)
                            tResult = _int64;
                        break;

                    case TypeCode.SByte:
                        converted = SByte.TryParse(value, out _sbyte);
                        if (converted)
                            tResult = _sbyte;
                        break;

                    case TypeCode.Single:
                        converted = Single.TryParse(value, out _single);
                        if (converted)
                            tResult = _single;
                        break;

                    case TypeCode.UInt16:
                        converted = UInt16.TryParse(value, out _uint16);
                        if (converted)
                            tResult = _uint16;
                        break;

                    case TypeCode.UInt32:
                        converted = UInt32.TryParse(value, out _uint32);
                        if (converted)
                            tResult = _uint32;
                        break;

                    case TypeCode.UInt64:
                        converted = UInt64.TryParse(value, out _uint64);
                        if (converted)
                            tResult = _uint64;
                        break;
                    case TypeCode.DateTime:
                        converted = DateTime.TryParse(value, out _dateTime);
                        if (converted)
                            tResult = _dateTime;
                        break;
                }
            }

            result = tResult;
            return converted;
        }
    }
}
