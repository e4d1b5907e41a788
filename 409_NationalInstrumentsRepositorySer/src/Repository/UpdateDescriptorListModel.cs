/*
 * Stored list of update descriptors, with Id held as an ObjectId. ToUpdateDescriptorList converts
 * each entry and builds the message type, leaving out OrgId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using NationalInstruments.RepositoryService.WebApi.Repository.Messages;
namespace NationalInstruments.RepositoryService.WebApi.Repository
{
    public class UpdateDescriptorListModel
    {
        [BsonId, BsonRepresentation(BsonType.ObjectId)]
        public string Id { get; set; }

        public string OrgId { get; set; }

        public List<UpdateDescriptorModel> UpdateDescriptors { get; set; }

        public DateTime Created { get; set; }

        public UpdateDescriptorList ToUpdateDescriptorList()
        {
            List<UpdateDescriptor> updateDescriptors = new List<UpdateDescriptor>();
            // UpdateDescriptors must be non-null, because LINQ's Select throws on a null source.
            // The converted items go into a new list, so later changes to it do not touch this
            // model.
            updateDescriptors.AddRange(UpdateDescriptors.Select(t => t.ToUpdateDescriptor()));
            return new UpdateDescriptorList
            {
                Id = Id,
                UpdateDescriptors = updateDescriptors,
                Created = Created,
            };
        }
    }
}
