/*
 * Lets generic code add, subtract and multiply values of a type parameter T by wrapping them. Each
 * operator unwraps both operands, runs a delegate compiled for T from an expression tree, and
 * wraps the result again; the three delegates are built once for each closed type and then shared
 * by every wrapper of that T.
 */
namespace EvroLia.Calculable
{
  using System;
  using System.Linq.Expressions;

  /// <summary>
  /// Wraps a value of a number type T so that generic code can add, subtract and multiply it.
  /// The operators of T are looked up once per closed type.
  /// </summary>
  public struct NumberTypeWrapper<T> where T : IComparable
  {
    /// <summary>
    /// These initialize once per closed type. If T has no matching binary operator, building the
    /// tree throws, so the first use of the wrapper for that T fails.
    /// </summary>
    private static readonly Func<T, T, T> _add = Operator(Expression.Add);

    private static readonly Func<T, T, T> _subtract = Operator(Expression.Subtract);

    private static readonly Func<T, T, T> _multiply = Operator(Expression.Multiply);

    private readonly T _value;

    private NumberTypeWrapper(T value)
    {
      _value = value;
    }

    private static Func<T, T, T> Operator(Func<Expression, Expression, BinaryExpression> body)
    {
      ParameterExpression a = Expression.Parameter(typeof(T), "a");
      ParameterExpression b = Expression.Parameter(typeof(T), "b");
      // Builds and compiles (a, b) => a op b. For int and Expression.Add, _add(2, 3) gives 5;
      // since the tree is unchecked, int overflow wraps instead of throwing.
      return Expression.Lambda<Func<T, T, T>>(body(a, b), a, b).Compile();
    }

    public static explicit operator NumberTypeWrapper<T>(T value)
    {
      return new NumberTypeWrapper<T>(value);
    }

    public static explicit operator T(NumberTypeWrapper<T> wrapper)
    {
      return wrapper._value;
    }

    public static NumberTypeWrapper<T> operator +(NumberTypeWrapper<T> a, NumberTypeWrapper<T> b)
    {
      return new NumberTypeWrapper<T>(_add(a._value, b._value));
    }

    public static NumberTypeWrapper<T> operator -(NumberTypeWrapper<T> a, NumberTypeWrapper<T> b)
    {
      return new NumberTypeWrapper<T>(_subtract(a._value, b._value));
    }

    public static NumberTypeWrapper<T> operator *(NumberTypeWrapper<T> a, NumberTypeWrapper<T> b)
    {
      return new NumberTypeWrapper<T>(_multiply(a._value, b._value));
    }
  }
}
