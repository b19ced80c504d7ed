/*
 * Lets xUnit test methods run in a set order. TestPriorityAttribute marks a method with a number.
 * PriorityOrderer groups test cases by that number, yields the groups from lowest to highest, and
 * within each group sorts by method name, ignoring case. A method without the attribute gets
 * priority 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xunit.Abstractions;
using Xunit.Sdk;

namespace TerProAdmModule.Tests
{
    /// <summary>
    /// Only one priority can be set per method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class TestPriorityAttribute : Attribute
    {
        public TestPriorityAttribute(int priority)
        {
            Priority = priority;
        }

        public int Priority { get; private set; }
    }

    public class PriorityOrderer : ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
        {
            var sortedMethods = new SortedDictionary<int, List<TTestCase>>();
            foreach (TTestCase testCase in testCases)
            {
                // Methods without the attribute fall into group 0, so they run before any positive
                // priority.
                int priority = 0;
                foreach (IAttributeInfo attr in testCase.TestMethod.Method.GetCustomAttributes(typeof(TestPriorityAttribute).AssemblyQualifiedName))
                {
                    priority = attr.GetNamedArgument<int>("Priority");
                }
                GetOrCreate(sortedMethods, priority).Add(testCase);
            }

            // SortedDictionary keeps its keys in ascending order, so lower priorities are yielded
            // first.
            foreach (var list in sortedMethods.Keys.Select(priority => sortedMethods[priority]))
            {
                // Sorting by name within a group gives a fixed order for ties, for example Alpha
                // before beta at the same priority.
                list.Sort((x, y) => StringComparer.OrdinalIgnoreCase.Compare(x.TestMethod.Method.Name, y.TestMethod.Method.Name));
                foreach (TTestCase testCase in list)
                    yield return testCase;
            }
        }

        /// <summary>
        /// Returns the list stored for a key, adding a new empty one first if there is none.
        /// </summary>
        static TValue GetOrCreate<TKey, TValue>(IDictionary<TKey, TValue> dictionary, TKey key) where TValue : new()
        {
            if (dictionary.TryGetValue(key, out TValue result))
                return result;

            result = new TValue();
            dictionary[key] = result;

            return result;
        }
    }
}
