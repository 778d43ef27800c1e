/*
 * Request bodies for the thermostat calls. Each constructor stores its arguments in getter-only
 * properties, and JsonProperty fixes the lowercase key each one serializes under. KeyValueQuad and
 * KeyValueOperand extend the action, uniqueKey and token trio with a value or a block description.
 * KeyValueOctuple stands alone, with name, description and zipCode between its uniqueKey and
 * token.
 */
using Newtonsoft.Json;

namespace ThermostatApp.Models
{
    /// <summary>
    /// Request bodies for the thermostat calls, serialised under the names the server reads.
    /// </summary>
    public class KeyValueTriplet<T1, T2, T3>
    {
        public KeyValueTriplet(T1 action, T2 uniqueKey, T3 token)
        {
            // Values are fixed once constructed. The generic types decide the JSON type of each
            // value; for example, KeyValueQuad<string, string, string, int> writes value as a
            // number.
            Action = action; UniqueKey = uniqueKey; Token = token;
        }

        [JsonProperty("action")] public T1 Action { get; }
        [JsonProperty("uniqueKey")] public T2 UniqueKey { get; }
        [JsonProperty("token")] public T3 Token { get; }
    }

    public class KeyValueQuad<T1, T2, T3, T4> : KeyValueTriplet<T1, T2, T3>
    {
        /// <summary>
        /// The base properties are public, so the body carries action, uniqueKey and token together
        /// with value.
        /// </summary>
        public KeyValueQuad(T1 action, T2 uniqueKey, T3 token, T4 value) : base(action, uniqueKey, token)
        {
            Value = value;
        }

        [JsonProperty("value")] public T4 Value { get; }
    }

    public class KeyValueOctuple<T1, T2, T3, T4, T5, T6>
    {
        /// <summary>
        /// This class does not derive from the triplet, so token is the sixth constructor argument
        /// here, not the third.
        /// </summary>
        public KeyValueOctuple(T1 action, T2 uniqueKey, T3 name, T4 description, T5 zipCode, T6 token)
        {
            Action = action; UniqueKey = uniqueKey; Name = name; Description = description; ZipCode = zipCode; Token = token;
        }

        [JsonProperty("action")] public T1 Action { get; }
        [JsonProperty("uniqueKey")] public T2 UniqueKey { get; }
        [JsonProperty("name")] public T3 Name { get; }
        [JsonProperty("description")] public T4 Description { get; }
        [JsonProperty("zipCode")] public T5 ZipCode { get; }
        [JsonProperty("token")] public T6 Token { get; }
    }

    public class KeyValueOperand<T1, T2, T3, T4, T5, T6> : KeyValueTriplet<T1, T2, T3>
    {
        /// <summary>
        /// blockLength is passed on its own and is not computed from block, so the caller supplies
        /// both.
        /// </summary>
        public KeyValueOperand(T1 action, T2 uniqueKey, T3 token, T4 blockType, T5 blockLength, T6 block) : base(action, uniqueKey, token)
        {
            BlockType = blockType; BlockLength = blockLength; Block = block;
        }

        [JsonProperty("blockType")] public T4 BlockType { get; }
        [JsonProperty("blockLength")] public T5 BlockLength { get; }
        [JsonProperty("block")] public T6 Block { get; }
    }
}
