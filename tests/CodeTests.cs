/*
 * Checks small helpers on their own, with no scene built: message parsing, inset equality, the
 * B64X encoding pairs, colour building and ad format sizes. Each test calls a helper directly and
 * compares the result with fixed values.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Common;
using UnityEngine;
using Xunit;

public class CodeTests
{
    [Fact]
    public void UniWebViewMessageSplitsSchemePathAndArgs()
    {
        // The query holds id twice, an escaped space and a flag with no value; the expected args
        // show that the later id=8 wins, %20 becomes a space and the valueless flag is dropped.
        var message = new UniWebViewMessage("game://shop/item/?id=7&name=Big%20house&flag&id=8");
        Assert.Equal("game", message.scheme);
        Assert.Equal("shop/item", message.path);
        Assert.Equal(new Dictionary<string, string> {{"id", "8"}, {"name", "Big house"}}, message.args);
        // Text with no scheme separator keeps only rawMessage and leaves scheme, path and args
        // null.
        var plain = new UniWebViewMessage("shop/item");
        Assert.Equal("shop/item", plain.rawMessage);
        Assert.True(plain.scheme == null && plain.path == null && plain.args == null);
    }

    [Fact]
    public void EdgeInsetsCompareByValue()
    {
        var insets = new UniWebViewEdgeInsets(1, 2, 3, 4);
        Assert.True(insets == new UniWebViewEdgeInsets(1, 2, 3, 4));
        Assert.True(insets != new UniWebViewEdgeInsets(4, 3, 2, 1));
        // The operators must handle null on either side: comparing with null gives false instead
        // of throwing, and null == null holds.
        Assert.False(insets == null);
        Assert.True((UniWebViewEdgeInsets) null == null);
    }

    [Fact]
    public void B64XRoundTripsAndWrongKeyFails()
    {
        Assert.Equal("town", B64X.Decode(B64X.Encode("town")));
        var secret = B64X.Encrypt("town", "key");
        Assert.Equal("town", B64X.Decrypt(secret, "key"));
        Assert.NotEqual("town", B64X.Decrypt(secret, "lock"));
    }

    [Fact]
    public void ColorHelperReadsHexAndAlpha()
    {
        Assert.Equal(ColorHelper.GetColor(255, 128, 0), ColorHelper.GetColor("#FF8000"));
        Assert.Equal(ColorHelper.GetColor(255, 128, 0), ColorHelper.GetColor("FF8000"));
        // The fourth byte is alpha, scaled like the others: 51 / 255 = 0.2.
        Assert.Equal(new Color(1, 128 / 255f, 0, 0.2f), ColorHelper.GetColor(255, 128, 0, 51));
    }

    [Fact]
    public void FlyMobInformerReadsFormatRows()
    {
        var informer = new FlyMobInformer(1);
        Assert.Equal(new[] {320, 100}, new[] {informer.getWidth(), informer.getHeight()});
        informer = new FlyMobInformer(1, 3);
        Assert.Equal(new[] {300, 250}, new[] {informer.getWidth(), informer.getHeight()});
        // A second argument of 6 indexes past the rows the informer reads, so getWidth throws
        // IndexOutOfRangeException.
        Assert.Throws<IndexOutOfRangeException>(() => new FlyMobInformer(1, 6).getWidth());
    }
}
