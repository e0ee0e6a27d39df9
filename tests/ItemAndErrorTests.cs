/*
 * Checks how CommentItem shows a custom value and what each ParserException constructor puts into
 * code, subsystem, message and inner exception. Also checks the default message of the resource
 * exceptions, and that exceptions keep their message through binary serialization.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Elnelio.Ajax.Utilities;
using Xunit;

public class ItemAndErrorTests
{
    [Fact]
    public void CommentItemShowsItsCustomValueWrapped()
    {
        CommentItem item = new CommentItem(new ParentScope(), 0);
        item.SetCustomValue("note");
        Assert.Equal("note", item.GetCustomValue());
        Assert.Equal("note", item.Value);
        // DisplayValue puts the custom value between two fixed resource strings, while Value
        // returns it bare.
        Assert.Equal(StringResources.oy(-1466193721) + "note" + StringResources.oy(-1466193668), item.DisplayValue);

        // Setting Value to null also clears the custom value, and DisplayValue then yields null,
        // not the wrapping strings.
        item.Value = null;
        Assert.Null(item.GetCustomValue());
        Assert.Null(item.DisplayValue);
    }

    [Fact]
    public void ParserExceptionCarriesCodeSubsystemAndMessage()
    {
        string subsystem = CssStringMgr.GetString(EngineMessage.ParserSubsystem);
        ParserException unknown = new ParserException();
        // With no arguments, the code is 1000 and the message is the UnknownError text.
        Assert.Equal(1000, unknown.GetCode());
        Assert.Equal(subsystem, unknown.GetSubsystem());
        Assert.Equal(CssStringMgr.GetString(EngineMessage.UnknownError), unknown.Message);

        Exception inner = new InvalidOperationException();
        ParserException wrapped = new ParserException("bad", inner);
        Assert.Equal("bad", wrapped.Message);
        Assert.Same(inner, wrapped.InnerException);

        // Arguments go in the order code, severity, line, position, message; the subsystem is not
        // passed and still comes out as the parser subsystem.
        ParserException located = new ParserException(7, 2, 3, 4, "at");
        Assert.Equal(new object[] { 7, subsystem, 2, 3, 4, "at" }, new object[] { located.GetCode(), located.GetSubsystem(), located.GetSeverity(), located.GetLine(), located.GetPosition(), located.Message });
    }

    [Fact]
    public void ResourceExceptionsDefaultToTheHiddenMessage()
    {
        Assert.Equal(StringMgr.GetString("1276"), new ResourceException().Message);
        Assert.Equal(StringMgr.GetString("1276"), new ServiceFailureException().Message);
    }

    private static T RoundTrip<T>(T value)
    {
        BinaryFormatter formatter = new BinaryFormatter();
        MemoryStream stream = new MemoryStream();
        formatter.Serialize(stream, value);
        // The stream is rewound to its start after writing, or Deserialize would begin reading at
        // the end.
        stream.Position = 0;
        return (T)formatter.Deserialize(stream);
    }

    [Fact]
    public void ExceptionsSurviveSerialization()
    {
        Assert.Equal("parse", RoundTrip(new ParserException("parse")).Message);
        Assert.Equal("service", RoundTrip(new ServiceFailureException("service")).Message);
    }
}
