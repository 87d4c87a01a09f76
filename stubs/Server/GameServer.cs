// Stand-in for the game server, in-process: reads its world from server.json, prints every
// request it gets and answers from that world. Replies cross a JSON copy, as over the wire.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using Assets.Game;
using Assets.Game.Message;

public class GameServer : IServer
{
    public class World
    {
        public Client Client;
        public int VipLevel;
        public int NextNeed;
        public List<ConfPayVO> Items;
        public List<Reward> Rewards;
        public long Begin;
        public long End;
    }

    private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
    private readonly Random random = new Random();
    private DateTime claimedOn;

    public readonly World world;

    /// <summary>
    /// Packs the player has paid for. Billing answers unpaid, so it starts empty and only a
    /// test's own call adds to it.
    /// </summary>
    public readonly List<int> Bought = new List<int>();

    public GameServer(string worldFile)
    {
        world = JsonSerializer.Deserialize<World>(File.ReadAllText(worldFile), Options);
    }

    public void Receive(RQ rq)
    {
        Console.WriteLine("server: {0} {1}", rq.GetType().Name, JsonSerializer.Serialize(rq, rq.GetType(), Options));
        var client = world.Client;
        switch (rq)
        {
            case LoginRQ login:
                client.Name = login.User;
                Reply(new LoginRP { Client = client });
                Reply(NextGift());
                break;
            case ActivityRQ activity when activity.Action == 7:
                Reply(new GotoActivitySssRP { TodayGet = claimedOn == DateTime.Today ? 1 : 0 });
                break;
            case ActivityRQ activity when activity.Action == 8:
                claimedOn = DateTime.Today;
                break;
            case ActivityRQ activity when activity.Action == 9:
                Reply(new CheckActivitySssRP { Nowtime = DateTimeOffset.Now.ToUnixTimeSeconds(), Begintime = world.Begin, Endtime = world.End });
                break;
            case GetGiftRQ _:
                Reply(NextGift());
                break;
            case GetPayItemRQ _:
                Reply(new GetPayItemRP { VipLevel = world.VipLevel, NextVipLevel = world.VipLevel + 1, NextNeed = world.NextNeed, Items = world.Items, Buys = Bought });
                break;
            case RecastRQ recast:
                var equip = client.AllESlots[recast.Id].Equip;
                int cost = equip.Level * 600;
                if (client.Gold >= cost)
                {
                    client.Gold -= cost;
                    int share = equip.MaxVA / Math.Max(equip.VA.Count, 1);
                    foreach (var ea in equip.VA)
                        ea.Value = random.Next(1, share + 1);
                }
                Reply(new RecastRP { Id = recast.Id, Equip = equip, Gold = client.Gold });
                break;
        }
    }

    private NextGiftRP NextGift()
    {
        return new NextGiftRP { PayG = new PayG { Enabled = Bought.Any() ? 0 : 1, Rewards = world.Rewards } };
    }

    private static void Reply(RP rp)
    {
        Net.Reply((RP)JsonSerializer.Deserialize(JsonSerializer.Serialize(rp, rp.GetType(), Options), rp.GetType(), Options));
    }
}
