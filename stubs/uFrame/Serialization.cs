// Replacement for uFrame's serializer stream: the interface that view models read from and write
// to (nothing in the game saves view models, so there is no implementation).
using System.Collections.Generic;
using UnityEngine;

// In the global namespace: the generated view models name it without importing anything.
public interface ISerializerStream
{
    bool DeepSerialize { get; set; }
    bool DeserializeBool(string name);
    int DeserializeInt(string name);
    float DeserializeFloat(string name);
    string DeserializeString(string name);
    Vector3 DeserializeVector3(string name);
    Vector2 DeserializeVector2(string name);
    T DeserializeObject<T>(string name);
    IEnumerable<T> DeserializeObjectArray<T>(string name);
    void SerializeBool(string name, bool value);
    void SerializeInt(string name, int value);
    void SerializeFloat(string name, float value);
    void SerializeString(string name, string value);
    void SerializeVector3(string name, Vector3 value);
    void SerializeVector2(string name, Vector2 value);
    void SerializeObject(string name, object value);
    void SerializeArray<T>(string name, IEnumerable<T> items);
}
