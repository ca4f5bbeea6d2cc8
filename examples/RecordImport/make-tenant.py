#!/usr/bin/env python3
"""Writes a Google tenant file for the directory stand-in: N Chrome OS devices over several org
units, one of them without a serial number.  usage: make-tenant.py <out.json> [N]"""
import json, sys

n = int(sys.argv[2]) if len(sys.argv) > 2 else 260
ous = ["/Students/Grade5", "/Students/Grade6", "/Staff", "/Library"]
devices = []
for i in range(n):
    devices.append({
        "deviceId": "dev-%04d" % i, "serialNumber": "" if i == 6 else "SN%05d" % (i * 37 % 100000),
        "status": "ACTIVE", "orgUnitPath": ous[i % len(ous)], "model": "Chromebook %d" % (100 + i % 3),
        "annotatedAssetId": "TAG-%04d" % i, "annotatedUser": "user%d@school.example" % i,
        "annotatedLocation": "Room %d" % (i % 20), "osVersion": "120.0.%d" % (i % 5),
        "macAddress": "00:1a:2b:%02x:%02x:%02x" % (i // 65536 % 256, i // 256 % 256, i % 256),
        "lastSync": "2026-11-%02dT08:00:00Z" % (1 + i % 28)})
tenant = {"customer": {"id": "C0sample", "customerDomain": "school.example"}, "chromeosdevices": devices,
          "groups": [{"id": "g1", "email": "teachers@school.example", "name": "Teachers", "members": ["user2@school.example"]}]}
json.dump(tenant, open(sys.argv[1], "w"), indent=1)
